/*
 * Lets a plain Action serve as an IPayloadSink; the parameter passed to Execute is ignored.
 */
namespace App.Storage {
    internal class ParameterlessHandler : IPayloadSink {
        private readonly System.Action action;
        public ParameterlessHandler(System.Action action) {
            this.action = action;
        }
        public void Execute(object parameter) {
            action.Invoke();
        }
    }
}
