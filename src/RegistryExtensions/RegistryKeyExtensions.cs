namespace RegistryExtensions
{
    using Bindings;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;

    public static class RegistryKeyExtensions
    {

        /// <summary>
        /// Returns a new array containing all registry values immediately below the registry key.
        /// </summary>
        public static object[] GetValuesArray(this RegistryKey key) {
            if (key == null) {
                throw new ArgumentNullException(Messages2.fjt());
            }

            // ValueCount is only a capacity hint; the result length follows the names actually
            // returned.
            var values = new List<object>(key.ValueCount);
            var names = key.GetValueNames();
            foreach (var name in names)
            {
                // A value deleted after the names were read comes back as null instead of failing.
                values.Add(key.GetValue(name));
            }

            return values.ToArray();
        }

        /// <summary>
        /// Returns a new dictionary containing all registry values immediately below the registry key.
        /// </summary>
        public static IDictionary<string, object> GetValuesDictionary(this RegistryKey key) {
            if (key == null) {
                throw new ArgumentNullException(Messages2.fjt());
            }

            var values = new Dictionary<string, object>();
            var names = key.GetValueNames();
            foreach (var name in names)
            {
                // Value names are unique within one key, so Add meets no duplicate here.
                values.Add(name, key.GetValue(name));
            }

            return values;
        }
    }
}
