/*
 * A string-keyed map of rules with one designated default key that is looked up on demand.
 */
namespace App.Reports.Grouping
{
    using System.Collections.Generic;

    internal class RuleDictionary : Dictionary<string, ConditionalRule>
    {
        private string defaultKey;

        public string DefaultKey
        {
            get { return this.defaultKey; }
        }

        public void SetDefaultKey(string key)
        {
            this.defaultKey = key;
        }

        public ConditionalRule GetDefaultRule()
        {
            ConditionalRule rule;
            // A null default key is looked up as the empty string, because Dictionary throws on a
            // null key. A missing key leaves the rule null.
            this.TryGetValue(this.DefaultKey ?? "", out rule);
            return rule;
        }
    }
}
