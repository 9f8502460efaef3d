using App.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace App.Collections
{
    sealed class HandleCollection : IEnumerable<ChoiceEntry>
    {
        List<ChoiceEntry> items = new List<ChoiceEntry>();

        public void AddItems(params ChoiceEntry[] entries) => items.AddRange(entries);
        /// <summary>
        /// Entries whose ajc() is null are skipped, so the result can be shorter than the
        /// collection; ajc() runs twice for each kept entry.
        /// </summary>
        public FieldId[] ToHandles() => items.Where(entry => entry.ajc() != null).Select(entry => entry.ajc().Key()).ToArray();
        public object[] ToStates() => items.Where(entry => !entry.SZ6GRZ().ajk()).Select(entry => entry.SZ6GRZ().ajl()).ToArray();

        public IEnumerator<ChoiceEntry> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
