/*
 * Wires the parameter and converter registries, rules and data store into a Presenter and
 * registers a Reload command that rereads device info, then publishes a refresh message. Disposing
 * the host disposes only the Presenter and the command registry; the objects passed in stay with
 * the caller.
 */
using System;
using System.Runtime.CompilerServices;
using App.Configuration;
using App.Contracts;
using App.Converters;
using App.Reports.Grouping;
using App.Storage;
using Bindings;
using App.Core;
using OFF9GZ;

namespace Pipelines
{
    internal sealed class PipelineHost : IDisposable
    {
        [SpecialName]
        public ParameterRegistry FormatProvider()
        {
            return formatProvider;
        }

        [SpecialName]
        public ConverterRegistry Context()
        {
            return context;
        }

        [SpecialName]
        public CommandRegistry Scheduler()
        {
            return scheduler;
        }

        [SpecialName]
        public Presenter Worker()
        {
            return worker;
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so RegisterCommands can already
        /// use the registry.
        /// </summary>
        private readonly CommandRegistry scheduler = new CommandRegistry();

        public PipelineHost(ParameterRegistry parameters, ConverterRegistry converters, RuleDictionary rules, DataStore dataStore)
        {
            this.dataStore = dataStore ?? throw new ArgumentNullException(Messages2.έ());

            formatProvider = parameters ?? throw new ArgumentNullException(Messages2.ά());
            context = converters ?? throw new ArgumentNullException(Messages2.ή());
            // The zoom is passed as a delegate, so it is read when the Presenter invokes it rather
            // than fixed here.
            worker = new Presenter(parameters, rules, converters, this.dataStore, () =>
                AppData.GetZoom());

            RegisterCommands();
        }

        private readonly DataStore dataStore;

        private readonly ParameterRegistry formatProvider;
        private readonly ConverterRegistry context;

        private readonly Presenter worker;

        private void RegisterCommands()
        {
            Scheduler().Register(StatusCode.Reload, new ParameterlessHandler(OnSaveRequested));
        }

        /// <summary>
        /// Being async void, the handler cannot be awaited by the registry; the refresh message
        /// goes out only after the device info read completes.
        /// </summary>
        private async void OnSaveRequested()
        {
            await dataStore.ReadDeviceInfoAsync();
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        public void Dispose()
        {
            Worker().Dispose();
            Scheduler().Dispose();
        }
    }
}
