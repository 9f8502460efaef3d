/*
 * Turns a Tier result code into a localized error dialog. The code's resource text is looked up
 * and the Messages2.Ρ() text is appended. Tier-specific lines of resource text, joined by
 * Messages2.Σ(), then follow. Tier.None produces no dialog, and display goes through the supplied
 * message box service with an OK button and an error icon.
 */
using Dialogs2;
using App.Reports;
using App.Contracts;
using Bindings;

using System.Collections.Generic;

namespace OFF9GZ
{
    internal static class ErrorReporter
    {
        /// <summary>
        /// Lookup is by indexer, so a Tier value missing from this table throws
        /// KeyNotFoundException in ShowError.
        /// </summary>
        private static readonly IReadOnlyDictionary<Tier, string> ErrorMessages = new Dictionary<Tier, string>()
        {
            { Tier.None, ResourceStrings.ResourceText053 },
            { Tier.BlockReceived, ResourceStrings.ResourceText054 },
            { Tier.PortOpenFailed, ResourceStrings.ResourceText055 },
            { Tier.Tier3, ResourceStrings.ResourceText056 },
            { Tier.CommunicationError, ResourceStrings.ResourceText057 },
            { Tier.Timeout, ResourceStrings.ResourceText058 },
            { Tier.InvalidResponse, ResourceStrings.ResourceText059 },
            { Tier.BlockCountMismatch, ResourceStrings.ResourceText060 },
            { Tier.MissingData, ResourceStrings.ResourceText061 },
            { Tier.AddressOutOfRange, ResourceStrings.ResourceText062 },
            { Tier.WriteNotAcknowledged, ResourceStrings.ResourceText063 },
            { Tier.DeviceTypeMismatch, ResourceStrings.ResourceText064 },
            { Tier.DeviceVersionMismatch, ResourceStrings.ResourceText065 },
            { Tier.SettingsHaveWarnings, ResourceStrings.ResourceText066 },
            { Tier.Tier14, ResourceStrings.ResourceText067 },
            { Tier.ImageValidationFailed, ResourceStrings.ResourceText068 },
            { Tier.ReadOnlyMode, ResourceStrings.ResourceText069 },
            { Tier.Tier17, ResourceStrings.ResourceText070 },
            { Tier.CompareMismatch, ResourceStrings.ResourceText071 }
        };
        /// <summary>
        /// Builds the base message first; the switch then either appends extra lines to it,
        /// replaces it, or leaves it as it is.
        /// </summary>
        public static void ShowError(Tier tier, MessageBoxService messageBox)
        {
            string message = ErrorMessages[tier];
            message += Messages2.Ρ();
            switch (tier)
            {
                case Tier.None:
                    // Clearing the text is what suppresses the dialog for a successful result.
                    message = string.Empty;
                    break;
                case Tier.PortOpenFailed:
                    // Discards the base text and formats the same resource with the print options'
                    // Level as its argument, then adds its own separator and extra lines.
                    message = string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceStrings.ResourceText055, AppData.GetPrintOptions().Level);
                    message += Messages2.Ρ();
                    message += ResourceStrings.ResourceText072 + Messages2.Σ() + ResourceStrings.ResourceText073 + Messages2.Σ() + ResourceStrings.ResourceText074 + Messages2.Σ() + ResourceStrings.ResourceText075;
                    break;
                case Tier.WriteNotAcknowledged:
                    // Adds the same lines as the default case except ResourceText073.
                    message += ResourceStrings.ResourceText072 + Messages2.Σ() + ResourceStrings.ResourceText074 + Messages2.Σ() + ResourceStrings.ResourceText075;
                    break;
                case Tier.DeviceTypeMismatch:
                case Tier.DeviceVersionMismatch:
                    // Both mismatch codes add the default lines plus ResourceText076 and
                    // ResourceText077.
                    message += ResourceStrings.ResourceText072 + Messages2.Σ() + ResourceStrings.ResourceText073 + Messages2.Σ() + ResourceStrings.ResourceText074 + Messages2.Σ() + ResourceStrings.ResourceText075 + Messages2.Σ() + ResourceStrings.ResourceText076 + Messages2.Σ() + ResourceStrings.ResourceText077;
                    break;
                case Tier.SettingsHaveWarnings:
                    message += ResourceStrings.ResourceText078 + Messages2.Σ() + ResourceStrings.ResourceText079;
                    break;
                case Tier.Tier14:
                    message += ResourceStrings.ResourceText072 + Messages2.Σ() + ResourceStrings.ResourceText076 + Messages2.Σ() + ResourceStrings.ResourceText077;
                    break;
                case Tier.ReadOnlyMode:
                // These two show only the base text and its separator, with no extra lines.
                case Tier.CompareMismatch:
                    break;
                default:
                    message += ResourceStrings.ResourceText072 + Messages2.Σ() + ResourceStrings.ResourceText073 + Messages2.Σ() + ResourceStrings.ResourceText074 + Messages2.Σ() + ResourceStrings.ResourceText075;
                    break;
            }
            // Only None produces an empty message here, since every other case keeps at least the
            // base text.
            if (!string.IsNullOrWhiteSpace(message))
            {
                messageBox.Show(new MessageBoxRequest(message, ResourceStrings.ResourceText004, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1));
            }
        }
    }
}
