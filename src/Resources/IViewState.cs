using System.Runtime.CompilerServices;

namespace Resources
{
	/// <summary>
	/// Visible, checked and enabled are separate flags, each with its own getter and setter.
	/// </summary>
	internal interface IViewState
	{
		[SpecialName]
		string Caption();

		[SpecialName]
		bool IsVisible();

		[SpecialName]
		void SetVisible(bool visible);

		[SpecialName]
		bool IsChecked();

		[SpecialName]
		void SetChecked(bool isChecked);

		[SpecialName]
		bool IsEnabled();

		[SpecialName]
		void SetEnabled(bool enabled);

		[SpecialName]
		string Status();

		[SpecialName]
		void SetStatus(string status);
	}
}
