using System.Collections.Generic;
using App.Core;
using Xunit;

namespace Tests
{
    public class MessageBusTests
    {
        [Fact]
        public void PublishReachesEachSubscriptionOfTheTopicUntilItIsDisposed()
        {
            var bus = new MessageBus();
            var seen = new List<object>();
            var first = bus.Subscribe("topic", p => seen.Add(p));
            bus.Subscribe("topic", p => seen.Add(p));
            // Topics are case-sensitive: "Topic" never receives the publishes to "topic".
            bus.Subscribe("Topic", p => seen.Add("other"));

            bus.Publish("topic", 1);
            first.Dispose();
            bus.Publish("topic", 2);
            // Publishing to a topic with no subscriptions does nothing and does not throw.
            bus.Publish("nobody listens");

            Assert.Equal(new object[] { 1, 1, 2 }, seen);
        }

        [Fact]
        public void ASubscriptionMadeWhilePublishingStartsWithTheNextPublish()
        {
            var bus = new MessageBus();
            int calls = 0;
            // The inner subscription is added during the first publish and is not called until the
            // second.
            bus.Subscribe("topic", () => bus.Subscribe("topic", () => calls++));

            bus.Publish("topic");
            Assert.Equal(0, calls);
            bus.Publish("topic");
            Assert.Equal(1, calls);
        }
    }
}
