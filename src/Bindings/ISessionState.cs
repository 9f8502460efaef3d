namespace Bindings
{
	/// <summary>
	/// One parameter as the grid, the rules and the documents see it: its value, its flags and
	/// its steps. DelegateBinding is the one implementation.
	/// </summary>
	internal interface ISessionState
	{
		bool CheckPrimaryFlag();

		bool CheckTertiaryFlag();

		bool CheckSecondaryFlag();

		string GetLabel();

		bool CheckStatus();

		object GetInnerValue();

		void ExecuteWithArgument(object value);

		object GetInner();

		bool TestInner(object value);

		void ExecuteCheckedAlt();

		void ExecuteChecked();
	}
}
