using System.Runtime.CompilerServices;

namespace Resources
{
	/// <summary>
	/// Enabled, visible and read-only are separate flags, each with its own getter and setter.
	/// </summary>
	internal interface IViewState
	{
		[SpecialName]
		string Caption();

		[SpecialName]
		bool IsEnabled();

		[SpecialName]
		void SetEnabled(bool enabled);

		[SpecialName]
		bool IsVisible();

		[SpecialName]
		void SetVisible(bool visible);

		[SpecialName]
		bool IsReadOnly();

		[SpecialName]
		void SetReadOnly(bool readOnly);

		[SpecialName]
		string Status();

		[SpecialName]
		void SetStatus(string status);
	}
}
