using System;

namespace Dialogs
{
    /// <summary>
    /// Carries the watch word that the keys typed into an AboutForm have just spelled.
    /// </summary>
    internal sealed class KeyMatchEventArgs : EventArgs
    {
        public KeyMatchEventArgs(string matchedWord)
        {
            this.MatchedWord = matchedWord;
        }

        public string MatchedWord { get; }
    }
}
