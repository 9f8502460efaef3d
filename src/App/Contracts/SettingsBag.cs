/*
 * Flat dictionary of values keyed by RegistryItemKey, so each entry carries both its subkey
 * directory and its value name; serializers fill and read it, and RegistryStore moves it to and
 * from the registry.
 */
using System.Collections;
using System.Collections.Generic;
using Bindings;

namespace App.Contracts
{
	public class SettingsBag : IEnumerable<KeyValuePair<RegistryItemKey, object>>, IEnumerable
	{
		public object Get(string regPath, string regKeyOrValueName)
		{
			RegistryItemKey itemKey = new RegistryItemKey(regPath, regKeyOrValueName);
			object result;
			if (!this.values.TryGetValue(itemKey, out result))
			{
				// A missing entry throws StorageException instead of returning null, so a
				// half-written bag fails on the first absent key.
				throw new StorageException();
			}
			return result;
		}

		public void Set(string regPath, string regKeyOrValueName, object value)
		{
			this.Set(new RegistryItemKey(regPath, regKeyOrValueName), value);
		}

		public void Set(RegistryItemKey regPathKey, object value)
		{
			this.values[regPathKey] = value;
		}

		/// <summary>
		/// Merges another bag into this one; on a shared key the incoming value wins, and a null
		/// bag is ignored.
		/// </summary>
		public void Set(SettingsBag target)
		{
			if (target == null)
			{
				return;
			}
			foreach (KeyValuePair<RegistryItemKey, object> keyValuePair in target)
			{
				RegistryItemKey key = keyValuePair.Key;
				this.values[key] = keyValuePair.Value;
			}
		}

		public IEnumerator<KeyValuePair<RegistryItemKey, object>> GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<RegistryItemKey, object>>)this.values).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<RegistryItemKey, object>>)this.values).GetEnumerator();
		}

		private readonly Dictionary<RegistryItemKey, object> values = new Dictionary<RegistryItemKey, object>();
	}
}
