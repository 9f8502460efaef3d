/*
 * Pairs a StatusCode with an optional parameter factory for dispatch through
 * CommandRegistry.Execute(IStatusSource). Parameter calls the factory on every read, so each
 * dispatch can carry a fresh value. Without a factory it returns default(TCommandParameter), which
 * is null for reference types.
 */
namespace App.Storage {
    internal class CommandBinding<TCommandParameter> : IStatusSource {
        private readonly System.Func<TCommandParameter> parameterFactory;
        private readonly StatusCode code;
        public StatusCode Code {
            get { return code; }
        }
        public object Parameter {
            get {
                if (parameterFactory == null) {
                    return default(TCommandParameter);
                }
                return parameterFactory.Invoke();
            }
        }
        public CommandBinding(StatusCode code) : this(code, null) {
        }
        public CommandBinding(StatusCode code, System.Func<TCommandParameter> parameterFactory) {
            this.code = code;
            this.parameterFactory = parameterFactory;
        }
    }
}
