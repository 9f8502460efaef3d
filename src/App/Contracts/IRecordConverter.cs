namespace App.Contracts
{
	/// <summary>
	/// Turns a setting's value into the registry values stored for it, and back.
	/// </summary>
	internal interface IRecordConverter<T>
	{
		SettingsBag Serialize(T value);

		T Deserialize(SettingsBag value);
	}
}
