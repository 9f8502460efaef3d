namespace App.Contracts
{
	/// <summary>
	/// The registry hive of a RegistryPath: yes is the user's own hive, no the machine's.
	/// </summary>
	public enum ConverterMode
	{
		yes,
		LocalMachine,
		no = LocalMachine
	}
}
