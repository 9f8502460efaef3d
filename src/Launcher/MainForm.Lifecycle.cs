using System;
using System.Windows.Forms;
using Bindings;
using App.Core;
using GridExtensions;
using Properties;
using WindowLayout;

namespace Launcher
{
    /// <seealso cref="System.Windows.Forms.Form" />
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm" /> class.
        /// </summary>
        public MainForm()
        {
            // The controls must exist before InitUi runs, because InitUi binds to the summary
            // panel, tree, menu, toolbar and status bar.
            InitializeComponent();
            SetAppIcon();
            InitUi();
            // The null check covers the model not yet being assigned.
            Disposed += (_, __) => model?.Dispose();
        }

        /// <summary>
        /// Sets the application icon.</summary>
        private void SetAppIcon()
        {
            Icon = Resources2.FormIcon();
        }

        /// <summary> 
        /// Keeps the form on screen when it loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs after the Load handlers because the form uses manual start positioning.
            FormScreenExtensions.KeepOnScreen(this);
        }

        /// <summary>
        /// Handles the FormClosing event of the close X .
        /// </summary>
        /// <param name="_">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void HandleFormClosing(object _, FormClosingEventArgs e)
        {
            // Any subscriber can set Cancel to keep the form open. This method only ever sets
            // e.Cancel to true and never clears it.
            var shutdownPending = new System.ComponentModel.CancelEventArgs();
            MessageBusHolder.Bus().Publish(Messages2.ClosingKey(), shutdownPending);
            if (shutdownPending.Cancel) e.Cancel = true;
        }

        /// <summary>
        /// Updates the user interface.
        /// </summary>
        public void ApplyViewState(WindowLayoutAdapter e)
        {
            Text = e.Name();
            toolbarPanel.Visible = e.IsVisible();
        }
    }
}
