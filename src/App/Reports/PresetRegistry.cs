/*
 * Holds a fixed table of preset command lists, one per label text, built once when the class is
 * first used and exposed read-only through Presets. Each private factory creates a fresh
 * CommandCollection and adds entries in order. Every Add call passes a resource text, a
 * DisplayLayout, a message, a hint and an optional StatusCode. Entries that pass empty message and
 * hint strings with a null code carry no status and sit between the other entries.
 */
using System.Collections.Generic;
using App.Commands;
using Resources;
using Bindings;
using App.Storage;

namespace App.Reports {
    internal static class PresetRegistry {

        /// <summary>
        /// The static initializer runs each factory once. Because the collection initializer calls
        /// Dictionary.Add, two label resources with equal text would throw during type
        /// initialization, and PresetRegistry would then be unusable for the rest of the process.
        /// </summary>
        static readonly IReadOnlyDictionary<string, CommandCollection> presets = new Dictionary<string, CommandCollection> {
            { LabelResources.TitleText, CreateBatteryCommands() },
            { LabelResources.HeaderText, CreateSystemCommands() },
            { LabelResources.FooterText, CreateSensorCommands() },
            { LabelResources.EmptyText, CreateStorageCommands() },
        };
        /// <summary>
        /// Returns the same dictionary on each call, so all callers share one set of
        /// CommandCollection objects and their contents.
        /// </summary>
        public static IReadOnlyDictionary<string, CommandCollection> Presets() => presets;

        #region ResDescs1
        /// <summary>
        /// There are ten battery entries in all. The fourth and eighth are Compact entries with
        /// empty text and no status code.
        /// </summary>
        private static CommandCollection CreateBatteryCommands() {
            var commands = new CommandCollection();
            commands.Add(MessageResources.MessageText01, DisplayLayout.Standard,
                Messages2.BatteryChargeStatus(), Messages2.BatteryChargeStatusHint(), StatusCode.Code0);

            commands.Add(MessageResources.MessageText02, DisplayLayout.Standard,
                Messages2.BatteryCycleCount(), Messages2.BatteryCycleCountHint(), StatusCode.Code1);

            commands.Add(MessageResources.MessageText03, DisplayLayout.Standard,
                Messages2.BatteryChargeMode(), Messages2.BatteryChargeModeHint(), StatusCode.Code2);

            commands.Add(MessageResources.MessageText04, DisplayLayout.Compact,
                "", "", null);

            commands.Add(MessageResources.MessageText05, DisplayLayout.Standard,
                Messages2.UsbPowerSupplyMode(), Messages2.UsbPowerSupplyModeHint(), StatusCode.Code14);

            commands.Add(MessageResources.MessageText06, DisplayLayout.Standard,
                Messages2.DischargeOnShutdownMode(), Messages2.DischargeOnShutdownModeHint(), StatusCode.Code15);

            commands.Add(MessageResources.MessageText07, DisplayLayout.Standard,
                Messages2.SleepAndChargeMode(), Messages2.SleepAndChargeModeHint(), StatusCode.Code16);

            commands.Add(MessageResources.MessageText08, DisplayLayout.Compact,
                "", "", null);

            commands.Add(MessageResources.MessageText09, DisplayLayout.Standard,
                Messages2.OnFullBatteryModePercentage(), Messages2.OnFullBatteryModePercentageHint(), StatusCode.Code17);

            commands.Add(MessageResources.MessageText10, DisplayLayout.Standard,
                Messages2.ChargeCurrentSetting(), Messages2.ChargeCurrentSettingHint(), StatusCode.Code18);
            return commands;
        }
        /// <summary>
        /// Some system entries keep a status code but pass an empty hint, such as the UEFI BIOS
        /// version message at Code56 and the auto-run delay at Code62.
        /// </summary>
        private static CommandCollection CreateSystemCommands() {
            var commands = new CommandCollection();
            commands.Add(MessageResources.MessageText11, DisplayLayout.Standard,
                Messages2.UefiBiosVersion(), "", StatusCode.Code56);

            commands.Add(MessageResources.MessageText12, DisplayLayout.Compact,
                "", "", null);
            // This Loose entry has a message but a null status code, unlike every other entry in
            // the table that passes a message.
            commands.Add(MessageResources.MessageText13, DisplayLayout.Loose,
                Messages2.WebVisualExpressFixVersion(), "", null);

            commands.Add(MessageResources.MessageText14, DisplayLayout.Compact,
                "", "", null);
            commands.Add(MessageResources.MessageText15, DisplayLayout.Standard,
                Messages2.ExpressCard1PresentState(), Messages2.ExpressCard1PresentStateHint(), StatusCode.Code57);

            commands.Add(MessageResources.MessageText16, DisplayLayout.Standard,
                Messages2.ExpressCard2PresentState(), Messages2.ExpressCard2PresentStateHint(), StatusCode.Code58);

            // The Inline entry keeps Code61 but passes an empty message and hint, and the Stacked
            // entry after it passes empty strings and no code.
            commands.Add(MessageResources.MessageText17, DisplayLayout.Inline,
                "", "", StatusCode.Code61);

            commands.Add(MessageResources.MessageText18, DisplayLayout.Stacked,
                "", "", null);

            commands.Add(MessageResources.MessageText19, DisplayLayout.Standard,
                Messages2.KeyboardBacklightOnDuration(), Messages2.KeyboardBacklightOnDurationHint(), StatusCode.Code59);

            commands.Add(MessageResources.MessageText20, DisplayLayout.Standard,
                Messages2.KeyboardBacklightOffDuration(), Messages2.KeyboardBacklightOffDurationHint(), StatusCode.Code60);
            // MessageText21 is added twice, as the Compact entries on either side of the Detailed
            // capacity entry.
            commands.Add(MessageResources.MessageText21, DisplayLayout.Compact,
                "", "", null);
            // This uses StatusCode.Code63, the same code given to the first sensor entry, so
            // status codes are not unique across presets.
            commands.Add(MessageResources.MessageText22, DisplayLayout.Detailed,
                Messages2.BatteryChargeFullCapacity(), Messages2.BatteryChargeFullCapacityHint(), StatusCode.Code63);
            commands.Add(MessageResources.MessageText21, DisplayLayout.Compact,
                "", "", null);
            commands.Add(MessageResources.MessageText23, DisplayLayout.Standard,
                Messages2.AutoRunAfterSeconds(), "", StatusCode.Code62);
            return commands;
        }
        /// <summary>
        /// There are nine sensor entries, all Expanded with an empty hint, using consecutive codes
        /// Code63 through Code71.
        /// </summary>
        private static CommandCollection CreateSensorCommands() {
            var commands = new CommandCollection();
            commands.Add(MessageResources.MessageText24, DisplayLayout.Expanded,
                Messages2.AccelerometerUp(), "", StatusCode.Code63);

            commands.Add(MessageResources.MessageText25, DisplayLayout.Expanded,
                Messages2.AccelerometerDown(), "", StatusCode.Code64);

            commands.Add(MessageResources.MessageText26, DisplayLayout.Expanded,
                Messages2.AccelerometerLeft(), "", StatusCode.Code65);

            commands.Add(MessageResources.MessageText27, DisplayLayout.Expanded,
                Messages2.AccelerometerRight(), "", StatusCode.Code66);

            commands.Add(MessageResources.MessageText28, DisplayLayout.Expanded,
                Messages2.LightSensor(), "", StatusCode.Code67);

            commands.Add(MessageResources.MessageText29, DisplayLayout.Expanded,
                Messages2.Gyroscope(), "", StatusCode.Code68);

            commands.Add(MessageResources.MessageText30, DisplayLayout.Expanded,
                Messages2.MagneticSensor(), "", StatusCode.Code69);

            commands.Add(MessageResources.MessageText31, DisplayLayout.Expanded,
                Messages2.ExtraSensor1(), "", StatusCode.Code70);

            commands.Add(MessageResources.MessageText32, DisplayLayout.Expanded,
                Messages2.ExtraSensor2(), "", StatusCode.Code71);
            return commands;
        }
        /// <summary>
        /// There are five storage entries, all Expanded with an empty hint, using consecutive codes
        /// Code31 through Code35.
        /// </summary>
        private static CommandCollection CreateStorageCommands() {
            var commands = new CommandCollection();
            commands.Add(MessageResources.MessageText33, DisplayLayout.Expanded,
                Messages2.UsbFlashSize(), "", StatusCode.Code31);
            commands.Add(MessageResources.MessageText34, DisplayLayout.Expanded,
                Messages2.UsbFlashModel(), "", StatusCode.Code32);
            commands.Add(MessageResources.MessageText35, DisplayLayout.Expanded,
                Messages2.HaNvmeModel(), "", StatusCode.Code33);
            commands.Add(MessageResources.MessageText36, DisplayLayout.Expanded,
               Messages2.PaNvmeModel(), "", StatusCode.Code34);
            commands.Add(MessageResources.MessageText37, DisplayLayout.Expanded,
               Messages2.HddModel(), "", StatusCode.Code35);
            return commands;
        }
        #endregion
    }
}
