/*
 * Holds five command-line flags and sets them from the process arguments at startup. The startup
 * flag's predicate shows an OK/Cancel warning box through MessageBoxService. That flag ends
 * enabled only if its argument is present and the user presses OK. promptFlag and commandLineFlag
 * are built from the same argument text. ApplyCommandLine also turns promptFlag on whenever
 * commandLineFlag is on. Owner and IsActive are plain state for callers, and IsActive starts true.
 */
using System;
using System.Windows.Forms;
using Bindings;
using Dialogs2;

namespace App.Core
{
    internal sealed class StartupPrompt
    {
        public CommandLineFlag StartupFlag()
        {
            return this.startupFlag;
        }

        public CommandLineFlag PromptFlag()
        {
            return this.promptFlag;
        }

        public CommandLineFlag CommandLineFlag()
        {
            return this.commandLineFlag;
        }

        public CommandLineFlag ReportFlag()
        {
            return this.reportFlag;
        }

        public CommandLineFlag HiddenFlag()
        {
            return this.hiddenFlag;
        }

        public bool IsActive()
        {
            return this.isActive;
        }

        public void SetActive(bool value)
        {
            this.isActive = value;
        }

        public Form Owner()
        {
            return owner;
        }

        public void SetOwner(Form value)
        {
            owner = value;
        }

        public StartupPrompt(MessageBoxService messageBoxService)
        {
            this.messageBoxService = messageBoxService ?? throw new ArgumentNullException(Messages2.fks());

            // The lambda captures this, so the dialog appears only when ApplyCommandLine finds the
            // argument, never at construction.
            this.startupFlag = new CommandLineFlag(Messages2.fkt(), () => this.ConfirmPrompt());
            this.promptFlag = new CommandLineFlag(Messages2.fku());
            this.commandLineFlag = new CommandLineFlag(Messages2.fku());
            this.reportFlag = new CommandLineFlag(Messages2.fkv());
            this.hiddenFlag = new CommandLineFlag(Messages2.fkw());
        }

        public DialogResult ShowPrompt()
        {
            return this.messageBoxService.Show(new MessageBoxRequest(
                App.Reports.ResourceStrings.ResourceText080,
                App.Reports.ResourceStrings.ResourceText004,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1));
        }

        public void ApplyCommandLine()
        {
            // The startup flag is evaluated first, so its confirmation box is shown before the
            // other flags are read.
            StartupFlag().EnableIfOnCommandLine();
            CommandLineFlag().EnableIfOnCommandLine();
            // Within this class, promptFlag never checks the command line itself; this is the only
            // place it is enabled.
            if (CommandLineFlag().IsEnabled())
            {
                PromptFlag().SetEnabled(true);
            }
            ReportFlag().EnableIfOnCommandLine();
            HiddenFlag().EnableIfOnCommandLine();
        }

        private bool ConfirmPrompt()
        {
            // Any result other than OK, such as Cancel, leaves the startup flag disabled.
            return ShowPrompt() == DialogResult.OK;
        }

        private readonly MessageBoxService messageBoxService;

        private readonly CommandLineFlag startupFlag;

        private readonly CommandLineFlag promptFlag;

        private readonly CommandLineFlag commandLineFlag;

        private readonly CommandLineFlag reportFlag;

        private readonly CommandLineFlag hiddenFlag;

        private Form owner;

        private bool isActive = true;
    }
}
