/*
 * Moves settings bags between the Windows registry and memory. Read opens a key read-only and
 * walks it with ReadKey, which flattens the values it gets for the key and for each subkey, at any
 * depth, into one bag whose directories are relative to the opened key. Write creates or opens the
 * target key and writes each bag entry, creating the entry's subkey first. GetBaseKey maps only
 * ConverterMode.LocalMachine to HKEY_LOCAL_MACHINE and every other mode to HKEY_CURRENT_USER.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Bindings;
using Microsoft.Win32;

namespace App.Contracts
{
	public static class RegistryStore
	{
		/// <summary>
		/// 从注册表系统中加载并返回指定键值对。
		/// </summary>
		public static SettingsBag Read(RegistryPath regKey)
		{
			if (regKey == null)
			{
				throw new ArgumentNullException(Messages2.fju());
			}
			SettingsBag value;
			using (RegistryKey regKey2 = RegistryStore.GetBaseKey(regKey.Hive).OpenSubKey(regKey.Path, false))
			{
				if (regKey2 == null)
				{
					// A missing key is reported as StorageException rather than as null.
					throw new StorageException();
				}
				value = RegistryStore.ReadKey(regKey2, null);
			}
			return value;
		}

		/// <summary>
		/// 将键值对保存到注册表中。
		/// </summary>
		public static void Write(RegistryPath regKey, SettingsBag value)
		{
			if (regKey == null)
			{
				throw new ArgumentNullException(Messages2.fju());
			}
			if (value == null)
			{
				throw new ArgumentNullException(Messages2.fjv());
			}
			using (RegistryKey regKey2 = RegistryStore.GetBaseKey(regKey.Hive).CreateSubKey(regKey.Path))
			{
				foreach (KeyValuePair<RegistryItemKey, object> keyValuePair in value)
				{
					RegistryStore.WriteValue(regKey2, keyValuePair.Key, keyValuePair.Value);
				}
			}
		}

		/// <summary>
		/// 从注册表中删除键值对。
		/// </summary>
		public static void Delete(RegistryPath regKey)
		{
			if (regKey == null)
			{
				throw new ArgumentNullException(Messages2.fju());
			}
			RegistryStore.Delete(regKey.Hive, regKey.Path);
		}

		public static void Delete(ConverterMode rootKey, string subKey)
		{
			// The false argument makes a missing subkey a silent no-op instead of an error.
			RegistryStore.GetBaseKey(rootKey).DeleteSubKeyTree(subKey, false);
		}

		private static RegistryKey GetBaseKey(ConverterMode rootKey)
		{
			if (rootKey != ConverterMode.LocalMachine)
			{
				return Registry.CurrentUser;
			}
			return Registry.LocalMachine;
		}

		private static SettingsBag ReadKey(RegistryKey key, string regPath = null)
		{
			// Top-level values get the empty directory, which matches the (null, name) keys the
			// serializers look up.
			regPath = (regPath ?? "");

			if (key == null)
			{
				throw new ArgumentNullException(Messages2.fjt());
			}
			SettingsBag regSection = new SettingsBag();
			IDictionary<string, object> values = RegistryExtensions.RegistryKeyExtensions.GetValuesDictionary(key);
			if (values != null)
			{
				foreach (KeyValuePair<string, object> keyValuePair in values)
				{
					RegistryItemKey itemKey = new RegistryItemKey(regPath, keyValuePair.Key);
					regSection.Set(itemKey, keyValuePair.Value);
				}
			}
			foreach (string name in key.GetSubKeyNames())
			{
				using (RegistryKey regKey = key.OpenSubKey(name))
				{
					// Nesting is kept in the directory: a value v in subkey S of subkey T is
					// stored with directory T, separator, S and name v.
					string path = Path.Combine(regPath, name);
					SettingsBag value = RegistryStore.ReadKey(regKey, path);
					regSection.Set(value);
				}
			}
			return regSection;
		}

		private static void WriteValue(RegistryKey regKey, RegistryItemKey regPathKey, object value)
		{
			using (RegistryKey registryKey = regKey.CreateSubKey(regPathKey.Directory))
			{
				if (registryKey == null)
				{
					return;
				}
				registryKey.SetValue(regPathKey.Name, value);
			}
		}
	}
}
