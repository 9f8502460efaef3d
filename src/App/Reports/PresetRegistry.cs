using System.Collections.Generic;
using App.Commands;
using Resources;
using Bindings;
using App.Storage;

namespace App.Reports {
    internal static class PresetRegistry {

        /// <summary>
        /// Built once when the type is first used, so the resource texts used as keys are read only
        /// then. A duplicate key makes the initializer throw, and the type then fails to load.
        /// </summary>
        static readonly IReadOnlyDictionary<string, CommandCollection> presets = new Dictionary<string, CommandCollection> {
            { LabelResources.TitleText, CreateBatteryCommands() },
            { LabelResources.HeaderText, CreateSystemCommands() },
            { LabelResources.FooterText, CreateSensorCommands() },
            { LabelResources.EmptyText, CreateStorageCommands() },
        };
        /// <summary>
        /// Every call returns the same dictionary instance.
        /// </summary>
        public static IReadOnlyDictionary<string, CommandCollection> Presets() => presets;

        #region ResDescs1
        /// <summary>
        /// Compact rows here always pass empty prompt and hint texts and a null status code.
        /// Standard rows carry all three.
        /// </summary>
        private static CommandCollection CreateBatteryCommands() {
            var commands = new CommandCollection();
            // Each row pairs a MessageResources label with a layout, a prompt, a hint and a status
            // code, in that argument order.
            commands.Add(MessageResources.BATTERY_CHARGE_STATUS, DisplayLayout.Standard,
                Messages2.BatteryChargeStatus(), Messages2.BatteryChargeStatusHint(), StatusCode.Code0);

            commands.Add(MessageResources.CYCLE_COUNT_OF_BATTERY, DisplayLayout.Standard,
                Messages2.BatteryCycleCount(), Messages2.BatteryCycleCountHint(), StatusCode.Code1);

            commands.Add(MessageResources.BATTERY_CHARGE_MODE, DisplayLayout.Standard,
                Messages2.BatteryChargeMode(), Messages2.BatteryChargeModeHint(), StatusCode.Code2);

            // A Compact row with no texts and no status code. Keep the empty strings and null
            // together when adding more rows of this kind.
            commands.Add(MessageResources.BIOS_VERSION, DisplayLayout.Compact,
                "", "", null);

            commands.Add(MessageResources.USB_5V_POWER_SUPPLY_MODE, DisplayLayout.Standard,
                Messages2.UsbPowerSupplyMode(), Messages2.UsbPowerSupplyModeHint(), StatusCode.Code14);

            commands.Add(MessageResources.DISCHARGE_ON_SHUTDOWN_MODE, DisplayLayout.Standard,
                Messages2.DischargeOnShutdownMode(), Messages2.DischargeOnShutdownModeHint(), StatusCode.Code15);

            commands.Add(MessageResources.SLEEP_AND_CHARGE_MODE, DisplayLayout.Standard,
                Messages2.SleepAndChargeMode(), Messages2.SleepAndChargeModeHint(), StatusCode.Code16);

            commands.Add(MessageResources.ON_FULL_BATTERY_MODE, DisplayLayout.Compact,
                "", "", null);

            commands.Add(MessageResources.ON_FULL_BATTERY_MODE_PERCENTAGE, DisplayLayout.Standard,
                Messages2.OnFullBatteryModePercentage(), Messages2.OnFullBatteryModePercentageHint(), StatusCode.Code17);

            commands.Add(MessageResources.CHARGE_CURRENT_SETTING, DisplayLayout.Standard,
                Messages2.ChargeCurrentSetting(), Messages2.ChargeCurrentSettingHint(), StatusCode.Code18);
            return commands;
        }
        private static CommandCollection CreateSystemCommands() {
            var commands = new CommandCollection();
            // Only the prompt is supplied, and the hint stays empty.
            commands.Add(MessageResources.UEFI_BIOS_VERSION, DisplayLayout.Standard,
                Messages2.UefiBiosVersion(), "", StatusCode.Code56);

            commands.Add(MessageResources.WEB_VISUAL_EXPRESS_UPDATE_VERSION, DisplayLayout.Compact,
                "", "", null);
            // The Loose layout carries a prompt but no hint and no status code. This combination
            // appears only here.
            commands.Add(MessageResources.WEB_VISUAL_EXPRESS_FIX_VERSION, DisplayLayout.Loose,
                Messages2.WebVisualExpressFixVersion(), "", null);

            commands.Add(MessageResources.WIN_FIRMWARE_VERSION, DisplayLayout.Compact,
                "", "", null);
            commands.Add(MessageResources.EXPRESS_CARD1_PRESENT_STATE, DisplayLayout.Standard,
                Messages2.ExpressCard1PresentState(), Messages2.ExpressCard1PresentStateHint(), StatusCode.Code57);

            commands.Add(MessageResources.EXPRESS_CARD2_PRESENT_STATE, DisplayLayout.Standard,
                Messages2.ExpressCard2PresentState(), Messages2.ExpressCard2PresentStateHint(), StatusCode.Code58);

            // The Inline row has a status code but empty prompt and hint texts.
            commands.Add(MessageResources.SHOW_NO_DOC, DisplayLayout.Inline,
                "", "", StatusCode.Code61);

            // The Stacked layout carries neither texts nor a status code.
            commands.Add(MessageResources.CLASSIC_KEY_MACHINE_MODEL_NO, DisplayLayout.Stacked,
                "", "", null);

            commands.Add(MessageResources.KEYBOARD_BACKLIGHT_ON_DURATION, DisplayLayout.Standard,
                Messages2.KeyboardBacklightOnDuration(), Messages2.KeyboardBacklightOnDurationHint(), StatusCode.Code59);

            commands.Add(MessageResources.KEYBOARD_BACKLIGHT_OFF_DURATION, DisplayLayout.Standard,
                Messages2.KeyboardBacklightOffDuration(), Messages2.KeyboardBacklightOffDurationHint(), StatusCode.Code60);
            commands.Add(MessageResources.ON_FULL_BATTERY_MODE2, DisplayLayout.Compact,
                "", "", null);
            commands.Add(MessageResources.A_BATTERY_CHARGE_FULL_CAPACITY, DisplayLayout.Detailed,
                Messages2.BatteryChargeFullCapacity(), Messages2.BatteryChargeFullCapacityHint(), StatusCode.Code63);
            commands.Add(MessageResources.ON_FULL_BATTERY_MODE2, DisplayLayout.Compact,
                "", "", null);
            commands.Add(MessageResources.AUTO_RUN_AFTER_SECONDS, DisplayLayout.Standard,
                Messages2.AutoRunAfterSeconds(), "", StatusCode.Code62);
            return commands;
        }
        /// <summary>
        /// All sensor rows use the Expanded layout with a prompt and an empty hint.
        /// </summary>
        private static CommandCollection CreateSensorCommands() {
            var commands = new CommandCollection();
            commands.Add(MessageResources.ACCELEROMETER_UP, DisplayLayout.Expanded,
                Messages2.AccelerometerUp(), "", StatusCode.Code63);

            commands.Add(MessageResources.ACCELEROMETER_DOWN, DisplayLayout.Expanded,
                Messages2.AccelerometerDown(), "", StatusCode.Code64);

            commands.Add(MessageResources.ACCELEROMETER_LEFT, DisplayLayout.Expanded,
                Messages2.AccelerometerLeft(), "", StatusCode.Code65);

            commands.Add(MessageResources.ACCELEROMETER_RIGHT, DisplayLayout.Expanded,
                Messages2.AccelerometerRight(), "", StatusCode.Code66);

            commands.Add(MessageResources.LIGHT_SENSOR, DisplayLayout.Expanded,
                Messages2.LightSensor(), "", StatusCode.Code67);

            commands.Add(MessageResources.GYROSCOPE, DisplayLayout.Expanded,
                Messages2.Gyroscope(), "", StatusCode.Code68);

            commands.Add(MessageResources.MAGNETIC_SENSOR, DisplayLayout.Expanded,
                Messages2.MagneticSensor(), "", StatusCode.Code69);

            commands.Add(MessageResources.EXTRA_SENSOR_1, DisplayLayout.Expanded,
                Messages2.ExtraSensor1(), "", StatusCode.Code70);

            commands.Add(MessageResources.EXTRA_SENSOR_2, DisplayLayout.Expanded,
                Messages2.ExtraSensor2(), "", StatusCode.Code71);
            return commands;
        }
        /// <summary>
        /// Storage rows follow the same pattern as the sensors: Expanded, with a prompt and no
        /// hint.
        /// </summary>
        private static CommandCollection CreateStorageCommands() {
            var commands = new CommandCollection();
            commands.Add(MessageResources.USB_FLASH_SIZE, DisplayLayout.Expanded,
                Messages2.UsbFlashSize(), "", StatusCode.Code31);
            commands.Add(MessageResources.USB_FLASH_MODEL, DisplayLayout.Expanded,
                Messages2.UsbFlashModel(), "", StatusCode.Code32);
            commands.Add(MessageResources.HA_NVME_MODEL, DisplayLayout.Expanded,
                Messages2.HaNvmeModel(), "", StatusCode.Code33);
            commands.Add(MessageResources.PA_NVME_MODEL, DisplayLayout.Expanded,
               Messages2.PaNvmeModel(), "", StatusCode.Code34);
            commands.Add(MessageResources.HDD_MODEL, DisplayLayout.Expanded,
               Messages2.HddModel(), "", StatusCode.Code35);
            return commands;
        }
        #endregion
    }
}
