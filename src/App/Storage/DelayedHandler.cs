/*
 * Debounces calls: each Execute cancels any wait still pending from an earlier call and starts a
 * new one, so the action runs once, with the latest parameter, after calls pause for the full
 * delay. For example, with a 300 ms delay, calls at 0 ms and 100 ms give a single run at about 400
 * ms with the second parameter.
 */
namespace App.Storage {
    internal class DelayedHandler<TArg> : IPayloadSink, System.IDisposable {
        private System.Threading.CancellationTokenSource cancellation;
        private readonly System.Action<TArg> action;
        private readonly System.TimeSpan delay;
        public DelayedHandler(System.Action<TArg> action, System.TimeSpan delay) {
            // A null action is rejected here instead of failing later inside the asynchronous
            // continuation.
            this.action = action ?? throw new System.ArgumentNullException(Bindings.Messages2.ActionParameterName());
            this.delay = delay;
        }
        /// <summary>
        /// Being async void, this returns to the caller at the await, and an exception from the
        /// action is raised on the captured synchronization context, not returned to the caller.
        /// </summary>
        public async void Execute(object parameter) {
            // Cancelling ends the earlier call's Task.Delay with an OperationCanceledException,
            // which that call's catch swallows, so its action never runs.
            cancellation?.Cancel();
            cancellation?.Dispose();
            cancellation = new System.Threading.CancellationTokenSource();
            try {
                await System.Threading.Tasks.Task.Delay(delay, cancellation.Token);
                action.Invoke((TArg)parameter);
            } catch (System.OperationCanceledException) {
            }
        }
        public void Dispose() {
            cancellation?.Dispose();
        }
    }
}
