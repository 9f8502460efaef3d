/*
 * Keeps one typed setting in Value and moves it between memory and a fixed registry path through a
 * converter; the constructor starts it at the provider's default.
 */
using System;

namespace App.Contracts
{
	internal class RegistryBinding<T>
	{
		private readonly IRecordConverter<T> converter;
		private readonly RegistryPath registryPath;
		private readonly Func<T> defaultValueProvider;

		private T value;

		public T Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public RegistryBinding(RegistryPath regKey, IRecordConverter<T> converter, Func<T> valueProvider)
		{
			this.registryPath = regKey;
			this.converter = converter;
			this.defaultValueProvider = valueProvider;
			this.Reset();
		}

		public void Load()
		{
			SettingsBag regSection = RegistryStore.Read(this.registryPath);
			// Value changes only after Deserialize returns, so a read or conversion that throws
			// leaves the previous value in place.
			this.Value = this.converter.Deserialize(regSection);
		}

		public void Save()
		{
			SettingsBag regSection = this.converter.Serialize(this.Value);
			RegistryStore.Write(this.registryPath, regSection);
		}

		public void Reset()
		{
			this.Value = this.defaultValueProvider();
		}
	}
}
