/*
 * Keeps a list of page labels current: on each bus refresh message, and when a searcher is set,
 * every registered label gets its page-number text and enabled state recomputed. The static key
 * classes hold label titles and text keys from Messages2. UpdatePageNumber compares each label's
 * title with PageNumberLabel to find the label to write. ApplyFilter drops the registered labels
 * and forwards non-empty text to the searcher.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Converters;
using App.Core;
using App.Printing;
using App.Reports.Grouping;
using Bindings;
using Dialogs2;
using Utilities;

namespace Printing
{
    public static class PrintKeys
    {
        public static readonly string PageNumberText = Messages2.PageNumberText();
        public static readonly string PageCountText = Messages2.PageCountText();
    }

    public static class PageLabelKeys
    {
        public static readonly string LabelKeyOne = Messages2.LabelKeyOne();
        public static readonly string LabelKeyTwo = Messages2.LabelKeyTwo();
        public static readonly string LabelKeyThree = Messages2.LabelKeyThree();
        public static readonly string LabelKeyFour = Messages2.LabelKeyFour();
        public static readonly string LabelKeyFive = Messages2.LabelKeyFive();
        public static readonly string LabelKeySix = Messages2.LabelKeySix();
        public static readonly string LabelKeySeven = Messages2.LabelKeySeven();
        public static readonly string PageNumberLabel = Messages2.PageNumberLabel();
        public static readonly string LabelKeyNine = Messages2.LabelKeyNine();
    }

    sealed class PageTextUpdater : IDisposable
    {
        private readonly List<IScreen> labels = new List<IScreen>();
        private readonly JobStateAdapter jobState;
        private readonly ParameterRegistry parameters;
        private readonly ConverterRegistry converters;
        private readonly IEnumerable<IDisposable> subscriptions;

        private IScreenNotifier searcher;
        private IPrintJob printJob;

        public PageTextUpdater(JobStateAdapter imageDocument, ParameterRegistry model, ConverterRegistry imagePreparation)
        {
            jobState = imageDocument;
            parameters = model;
            converters = imagePreparation;
            subscriptions = new[]
            {
                MessageBusHolder.Bus().Subscribe(Messages2.RefreshMessage(), Collapse)
            };
        }

        /// <summary>
        /// Must be set before ApplyFilter gets non-empty text, since ApplyFilter calls the searcher
        /// directly.
        /// </summary>
        public void SetSearcher(IScreenNotifier searcher)
        {
            this.searcher = searcher;
            Collapse();
        }

        public void AddLabel(IScreen label)
        {
            // A new label is updated at once instead of waiting for the next refresh.
            labels.Add(label);
            UpdateLabel(label);
        }

        public void BindDocument(IPrintJob deploymentCommands)
        {
            printJob = deploymentCommands;
        }

        public void ApplyFilter(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // From here on, only labels added later through AddLabel receive refreshes; empty text
            // returns earlier and keeps the list.
            labels.Clear();
            searcher.Notify(text);
        }
        private void Collapse()
        {
            foreach (IScreen label in labels)
            {
                UpdateLabel(label);
            }
        }

        private void UpdateLabel(IScreen label)
        {
            UpdatePageNumber(label);
            UpdateEnabled(label);
        }

        private void UpdateEnabled(IScreen label)
        {
            // A label without an extent keeps its current enabled state.
            if (label.Extent() == null)
            {
                return;
            }

            label.SetEnabled(CellReference.Evaluate<bool>(label.Extent(), parameters, converters));
        }

        private void UpdatePageNumber(IScreen label)
        {
            if (label.Title() == PageLabelKeys.PageNumberLabel)
            {
                string format = Messages2.PageNumberFormat();
                // Shows the one-based start page and the job position: start page 2 with position
                // 5 formats 3 and 5, using the invariant culture. Before BindDocument, printJob is
                // null, so the lifted addition yields null and that argument formats as empty
                // text.
                label.SetStatus(FormattableString.Invariant(FormattableStringFactory.Create(format, printJob?.GetStartPage() + 1, jobState.GetPosition())));
            }
        }

        public void Dispose()
        {
            SequenceExtensions.DisposeAll(subscriptions);
        }
    }
}
