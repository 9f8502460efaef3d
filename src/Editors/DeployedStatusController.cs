/*
 * Keeps the status, enabled state and mode of a tree of editors in step with rules and parameters.
 * SetPageTree stores the tree and publishes the bus refresh message. RefreshPictureViewCommands,
 * subscribed to that message, walks every descendant deepest first, so each parent is computed
 * from children already updated. Leaves take their enabled flag and mode from the rule found by
 * the editor's Text, and nodes with children take them from their descendants. A change in the
 * document collection or the Code93 command resets dirty flags through ResetEditors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Converters;
using App.Core;
using App.Reports.Grouping;
using App.Storage;
using Bindings;
using CUNCA;
using Utilities;

namespace Editors
{
    public static class ViewerKeys
    {
        public static readonly string ViewerKey = Messages2.ViewerKey();
    }

    sealed class PageStateSynchronizer : IDisposable
    {
        private readonly ParameterRegistry parameters;
        private readonly RuleDictionary rules;
        private readonly ConverterRegistry converters;
        /// <summary>
        /// Null until SetPageTree runs; refreshes and resets do nothing while it is null.
        /// </summary>
        private Tree.TreeNode2<IEditor> pageTree;
        private readonly IEnumerable<IDisposable> subscriptions;
        private readonly CommandRegistry commands;

        public CommandRegistry Commands => commands;

        public PageStateSynchronizer(ParameterRegistry model, DocumentController imageCollection, RuleDictionary settings, ConverterRegistry imagePreparation, CommandRegistry commandRegistration)
        {
            parameters = model;
            rules = settings;
            converters = imagePreparation;
            commands = commandRegistration;
            RegisterCommands();
            imageCollection.AddChanged(OnCollectionChanged);
            subscriptions = new[]
            {
                MessageBusHolder.Bus().Subscribe(Messages2.RefreshMessage(), RefreshPictureViewCommands)
            };
        }

        private void RegisterCommands()
        {
            Commands.Register(StatusCode.Code93, new ParameterlessHandler(OnResetCommand));
        }

        public void SetPageTree(Tree.TreeNode2<IEditor> collection)
        {
            pageTree = collection;
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void RefreshPictureViewCommands()
        {
            IEnumerable<Tree.TreeNode2<IEditor>> collection = pageTree?.GetDescendants();
            if (collection == null)
            {
                return;
            }
            // Deepest first keeps the parent aggregation correct: in the other order a parent
            // would read its descendants' enabled and mode values from before this refresh.
            foreach (Tree.TreeNode2<IEditor> node in collection.OrderByDescending(context => context.GetDepth()))
            {
                // The rule is looked up by the editor's Text, here and again in GetRuleMode.
                UpdateNode(node, rules[node.GetValue().Text()]);
            }
        }

        private void UpdateNode(Tree.TreeNode2<IEditor> node, ConditionalRule settings)
        {
            UpdateStatus(node.GetValue());
            UpdateEnabled(node, settings.IsApplicable);
            UpdateMode(node, GetRuleMode(node.GetValue().Text()));
        }

        private void UpdateStatus(IEditor model)
        {
            // An editor with no cursor gets its own current status back, so it is unchanged;
            // otherwise the status is the cursor's text evaluated against the parameters and
            // converters.
            model.SetStatus(model.Cursor() == null ? model.Status() : CellReference.EvaluateText(model.Cursor(), parameters, converters));
        }

        /// <summary>
        /// The rule's IsApplicable counts only for leaves; a node with children is enabled when any
        /// descendant at any depth is enabled, so one enabled grandchild enables every node above
        /// it.
        /// </summary>
        private static void UpdateEnabled(Tree.TreeNode2<IEditor> node, bool enabled)
        {
            if (!node.HasNoChildren())
            {
                enabled = AnyChildEnabled(node);
            }
            node.GetValue().SetEnabled(enabled);
        }

        private static bool AnyChildEnabled(Tree.TreeNode2<IEditor> node)
        {
            return node.GetDescendants().Any(context => context.GetValue().IsEnabled());
        }

        /// <summary>
        /// A dirty parent keeps its own rule mode. A clean parent takes the strongest mode among
        /// its enabled descendants, with Full over Partial over None, and ignores disabled
        /// descendants. For example, enabled children in Partial and None plus a disabled child in
        /// Full give Partial.
        /// </summary>
        private static void UpdateMode(Tree.TreeNode2<IEditor> node, EditMode mode)
        {
            if (!node.HasNoChildren() && !node.GetValue().IsDirty())
            {
                mode = GetChildMode(node);
            }
            node.GetValue().SetMode(mode);
        }

        private static EditMode GetChildMode(Tree.TreeNode2<IEditor> node)
        {
            IEnumerable<Tree.TreeNode2<IEditor>> enabledNodes = node.GetDescendants().Where(context => context.GetValue().IsEnabled());
            if (enabledNodes.Any(context => context.GetValue().Mode() == EditMode.Full))
            {
                return EditMode.Full;
            }
            if (enabledNodes.Any(context => context.GetValue().Mode() == EditMode.Partial))
            {
                return EditMode.Partial;
            }
            return EditMode.None;
        }

        /// <summary>
        /// Never returns Partial; a node ends up Partial here only when GetChildMode finds it among
        /// enabled descendants.
        /// </summary>
        private EditMode GetRuleMode(string storageName)
        {
            if (rules[storageName].HasMatchingRow)
            {
                return EditMode.Full;
            }
            return EditMode.None;
        }

        /// <summary>
        /// The first descendant becomes overwrite and dirty, and every other descendant is cleared.
        /// Descendant order decides which editor that is. An empty tree leaves nothing to reset.
        /// </summary>
        private void ResetEditors()
        {
            if (pageTree == null)
            {
                return;
            }
            IEnumerable<IEditor> collection = pageTree.GetDescendants().Select(context => context.GetValue());
            if (!collection.Any())
            {
                return;
            }
            IEditor firstEditor = collection.ElementAt(0);
            IEnumerable<IEditor> otherEditors = collection.Skip(1);
            firstEditor.SetOverwrite(true);
            firstEditor.SetDirty(true);
            foreach (IEditor editor in otherEditors)
            {
                editor.SetDirty(false);
            }
        }

        public void Dispose()
        {
            SequenceExtensions.DisposeAll(subscriptions);
        }

        /// <summary>
        /// Any change in the document collection runs the same reset as the Code93 command.
        /// </summary>
        private void OnCollectionChanged(object sender, EventArgs e)
        {
            ResetEditors();
        }

        private void OnResetCommand()
        {
            ResetEditors();
        }
    }
}
