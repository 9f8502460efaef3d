/*
 * Adapts an Action<TArg> to IPayloadSink by casting the untyped parameter to TArg; a payload of
 * another type throws InvalidCastException, and null for a value-type TArg throws
 * NullReferenceException.
 */
namespace App.Storage {
    internal class ActionHandler<TArg> : IPayloadSink {
        private readonly System.Action<TArg> action;
        public ActionHandler(System.Action<TArg> action) {
            this.action = action;
        }
        public void Execute(object parameter) {
            action.Invoke((TArg)parameter);
        }
    }
}
