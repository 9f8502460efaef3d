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
        /// Entries whose GetSelectedStyle() is null are skipped, so the result can be shorter than
        /// the collection; GetSelectedStyle() runs twice for each kept entry.
        /// </summary>
        public FieldId[] ToHandles() => items.Where(entry => entry.GetSelectedStyle() != null).Select(entry => entry.GetSelectedStyle().Key).ToArray();
        public object[] ToStates() => items.Where(entry => !entry.GetTag().HasKey()).Select(entry => entry.GetTag().GetValue()).ToArray();

        public IEnumerator<ChoiceEntry> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
