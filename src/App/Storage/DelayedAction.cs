/*
 * Wraps a parameterless action in a DelayedHandler<object> and discards the parameter, so repeated
 * Execute calls within the delay collapse into one run; Dispose passes straight through.
 */
namespace App.Storage {
    internal class DelayedAction : IPayloadSink, System.IDisposable {
        private readonly DelayedHandler<object> handler;
        public DelayedAction(System.Action action, System.TimeSpan delay) {
            handler = new DelayedHandler<object>(parameter => action.Invoke(), delay);
        }
        public void Execute(object parameter) {
            handler.Execute(parameter);
        }
        public void Dispose() {
            handler.Dispose();
        }
    }
}
