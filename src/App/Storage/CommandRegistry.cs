/*
 * Maps each StatusCode to one IPayloadSink and dispatches to it. Register adds to a dictionary, so
 * registering a code twice throws ArgumentException, and Get throws KeyNotFoundException for an
 * unknown code. Both Execute overloads do nothing when the code has no handler, and the
 * IStatusSource overload reads Parameter only after a handler is found.
 */
namespace App.Storage {
    internal sealed class CommandRegistry : System.IDisposable {
        private readonly System.Collections.Generic.Dictionary<StatusCode, IPayloadSink> handlers = new System.Collections.Generic.Dictionary<StatusCode, IPayloadSink>();
        public void Register(StatusCode code, IPayloadSink handler) {
            handlers.Add(code, handler);
        }
        public IPayloadSink Get(StatusCode code) {
            return handlers[code];
        }
        public void Execute(StatusCode code, object parameter = null) {
            IPayloadSink handler;
            if (handlers.TryGetValue(code, out handler)) {
                handler.Execute(parameter);
            }
        }
        public void Execute(IStatusSource source) {
            IPayloadSink handler;
            if (handlers.TryGetValue(source.Code, out handler)) {
                handler.Execute(source.Parameter);
            }
        }
        public void Dispose() {
            Utilities.SequenceExtensions.DisposeAll<IPayloadSink>(handlers.Values);
        }
    }
}
