/*
 * Bundles a Presenter, built from the given parameters, rules, converters and data store plus a
 * delegate that always returns 100, with an empty CommandRegistry that callers fill through
 * Commands. Dispose disposes the presenter first, then the registry with whatever handlers were
 * added to it.
 */
namespace Hosting {
    internal sealed class ProcessingHost : System.IDisposable {
        private readonly App.Storage.CommandRegistry commands = new App.Storage.CommandRegistry();
        private readonly App.Configuration.Presenter processor;
        public App.Configuration.Presenter Processor {
            get { return processor; }
        }
        public App.Storage.CommandRegistry Commands {
            get { return commands; }
        }
        public ProcessingHost(Bindings.ParameterRegistry parameters, App.Reports.Grouping.RuleDictionary rules, App.Converters.ConverterRegistry converters, OFF9GZ.DataStore dataStore) {
            processor = new App.Configuration.Presenter(parameters, rules, converters, dataStore, () => 100);
        }
        public void Dispose() {
            Processor?.Dispose();
            Commands.Dispose();
        }
    }
}
