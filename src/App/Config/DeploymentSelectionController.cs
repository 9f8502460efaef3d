/*
 * Drives the checked, enabled, visible and text state of named config entries from application
 * state. Entries are added with RegisterItem, and the constructor subscribes RefreshState to the
 * bus refresh message, so entries change only when that message is published, not at construction.
 * RefreshState reads zoom, copy count, prompt and default-rule state plus the first four recent
 * files. Each Set helper applies one flag to the first registered entry whose Name matches and
 * ignores names with no entry. Dispose releases the bus subscription.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Contracts;
using App.Core;
using App.Reports.Grouping;
using App.Stages;
using App.Storage;
using Bindings;
using CUNCA;
using Utilities;

namespace App.Config
{
    public static class ToolbarLabels
    {
        public static readonly string ToolbarLabel = Messages2.ToolbarLabel();
    }

    sealed class ToolbarStateUpdater : IDisposable
    {
        private readonly DocumentController documents;
        private readonly RuleDictionary rules;
        private readonly StartupPrompt prompt;
        private readonly IEnumerable<IDisposable> subscriptions;
        private readonly CommandRegistry commands;

        /// <summary>
        /// Registration order matters only for duplicate names: every Set helper updates the first
        /// entry with a given Name and leaves later duplicates untouched.
        /// </summary>
        private readonly List<IConfigEntry> entries = new List<IConfigEntry>();

        public CommandRegistry Commands => commands;

        // construction
        public ToolbarStateUpdater(DocumentController documentController, RuleDictionary ruleDictionary, StartupPrompt printManager, CommandRegistry commandRegistration)
        {
            documents = documentController;
            rules = ruleDictionary;
            prompt = printManager;
            commands = commandRegistration;

            // The subscription is kept so Dispose can release it; until then RefreshState runs on
            // every refresh message.
            subscriptions = new[]
            {
                MessageBusHolder.Bus().Subscribe(Messages2.RefreshMessage(), RefreshState)
            };
        }

        public void RegisterItem(IConfigEntry selectionItem)
        {
            entries.Add(selectionItem);
        }

        private void RefreshState()
        {
            SetChecked(LocalizedStrings.LocalizedText26, AppData.IsEnabled());
            // Each zoom entry is checked when the stored zoom equals its preset, so a stored zoom
            // of 80 checks only the LocalizedText21 entry, and a zoom outside the five presets
            // checks none.
            SetChecked(LocalizedStrings.LocalizedText20, AppData.GetZoom() == ZoomTable.Presets[Stage.Percent60]);
            SetChecked(LocalizedStrings.LocalizedText21, AppData.GetZoom() == ZoomTable.Presets[Stage.Percent80]);
            SetChecked(LocalizedStrings.LocalizedText22, AppData.GetZoom() == ZoomTable.Presets[Stage.Percent100]);
            SetChecked(LocalizedStrings.LocalizedText23, AppData.GetZoom() == ZoomTable.Presets[Stage.Percent120]);
            SetChecked(LocalizedStrings.LocalizedText24, AppData.GetZoom() == ZoomTable.Presets[Stage.Percent150]);
            SetChecked(LocalizedStrings.LocalizedText29, prompt.IsActive());
            SetChecked(LocalizedStrings.LocalizedText46, prompt.Owner() != null);
            // Each of these seven entries compares the export copy count with a different value
            // from 7 to 13, so a count outside that range leaves all seven unchecked.
            SetChecked(LocalizedStrings.LocalizedText38, AppData.GetExportOptions().GetCopies() == 7);
            SetChecked(LocalizedStrings.LocalizedText39, AppData.GetExportOptions().GetCopies() == 8);
            SetChecked(LocalizedStrings.LocalizedText40, AppData.GetExportOptions().GetCopies() == 9);
            SetChecked(LocalizedStrings.LocalizedText41, AppData.GetExportOptions().GetCopies() == 10);
            SetChecked(LocalizedStrings.LocalizedText42, AppData.GetExportOptions().GetCopies() == 11);
            SetChecked(LocalizedStrings.LocalizedText43, AppData.GetExportOptions().GetCopies() == 12);
            SetChecked(LocalizedStrings.LocalizedText36, AppData.GetExportOptions().GetCopies() == 13);
            // With no default rule the null-conditional yields null, and the entry is disabled
            // instead of throwing.
            SetEnabled(LocalizedStrings.LocalizedText08, rules.GetDefaultRule()?.IsActive ?? false);
            SetEnabled(LocalizedStrings.LocalizedText11, false);
            bool anyVisible = false;
            // Pairs each of the four recent-file entries with its slot index 0 to 3, which picks
            // the recent file shown in that entry.
            foreach (var tuple in new[] { LocalizedStrings.LocalizedText12, LocalizedStrings.LocalizedText13, LocalizedStrings.LocalizedText14, LocalizedStrings.LocalizedText15 }.Select((text, i) => new
            {
                text,
                index = i
            }))
            {
                string selectedPages = GetRecentFileText(tuple.index);
                // An empty slot hides its entry and leaves anyVisible unchanged.
                if (string.IsNullOrEmpty(selectedPages))
                {
                    SetVisible(tuple.text, false);
                    continue;
                }
                
                SetText(tuple.text, selectedPages);
                SetVisible(tuple.text, true);
                anyVisible = true;
            }
            // The LocalizedText11 entry, disabled above, is shown only when all four recent-file
            // slots are empty and is hidden as soon as one has a name.
            SetVisible(LocalizedStrings.LocalizedText11, !anyVisible);
        }

        /// <summary>
        /// Like SetChecked, SetEnabled and SetText, this does a linear search for the first entry
        /// whose Name equals commandName and changes only that one; an unregistered name does
        /// nothing.
        /// </summary>
        private void SetVisible(string commandName, bool isVisible)
        {
            var itemSearcher = new
            {
                CommandName = commandName
            };
            IConfigEntry selectionItem = entries.FirstOrDefault(item => item.Name == itemSearcher.CommandName);
            if (selectionItem != null)
            {
                selectionItem.Visible = isVisible;
            }
        }

        private void SetChecked(string commandName, bool isSelected)
        {
            var itemSearcher = new
            {
                CommandName = commandName
            };
            IConfigEntry selectionItem = entries.FirstOrDefault(item => item.Name == itemSearcher.CommandName);
            if (selectionItem != null)
            {
                selectionItem.Checked = isSelected;
            }
        }

        private void SetEnabled(string commandName, bool isEnabled)
        {
            var itemSearcher = new
            {
                CommandName = commandName
            };
            IConfigEntry selectionItem = entries.FirstOrDefault(item => item.Name == itemSearcher.CommandName);
            if (selectionItem != null)
            {
                selectionItem.Enabled = isEnabled;
            }
        }

        private void SetText(string commandName, string text)
        {
            var itemSearcher = new
            {
                CommandName = commandName
            };
            IConfigEntry selectionItem = entries.FirstOrDefault(item => item.Name == itemSearcher.CommandName);
            if (selectionItem != null)
            {
                selectionItem.SetText(text);
            }
        }

        /// <summary>
        /// Returns an empty string when the recent-file list has no display name for the index,
        /// which the caller treats as an empty slot; otherwise it formats the one-based slot number
        /// with the name, so index 0 is formatted with 1.
        /// </summary>
        private string GetRecentFileText(int index)
        {
            string selectedText = "";
            string pageText = AppData.GetRecentFiles().GetDisplayName(index, documents.GetFolder());
            if (!string.IsNullOrEmpty(pageText))
            {
                selectedText = string.Format(CultureInfo.InvariantCulture, Messages2.RecentFileFormat(), index + 1, pageText);
            }
            return selectedText;
        }

        public void Dispose()
        {
            SequenceExtensions.DisposeAll(subscriptions);
        }
    }
}
