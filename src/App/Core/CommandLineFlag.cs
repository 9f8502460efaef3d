/*
 * Tracks one on/off switch tied to a single command-line argument, which starts disabled. When the
 * argument is present, EnableIfOnCommandLine sets the state from the optional predicate, or to
 * true if no predicate was given. Apart from that, only SetEnabled and Disable change the state.
 */
using System;
using System.Linq;
using Bindings;

namespace App.Core
{
    internal sealed class CommandLineFlag
    {
        public bool IsEnabled()
        {
            return enabled;
        }

        public void SetEnabled(bool value)
        {
            enabled = value;
        }

        public void ApplyPredicate()
        {
            SetEnabled(this.predicate?.Invoke() ?? true);
        }

        public void Disable()
        {
            SetEnabled(false);
        }

        public void EnableIfOnCommandLine()
        {
            // Matches whole arguments only, comparing ordinally and ignoring case. If the argument
            // is absent, the current state is left as it is rather than cleared.
            if (Environment.GetCommandLineArgs().Contains(this.argument, StringComparer.OrdinalIgnoreCase))
            {
                ApplyPredicate();
            }
        }

        public CommandLineFlag(string argument, Func<bool> predicate = null)
        {
            // A null argument throws here, so EnableIfOnCommandLine always has text to search for.
            this.argument = argument ?? throw new ArgumentNullException(Messages2.fkx());
            this.predicate = predicate;
        }

        private readonly string argument;

        private readonly Func<bool> predicate;

        private bool enabled;
    }
}
