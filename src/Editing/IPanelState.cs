/*
 * Describes a panel with a read-only title and an active flag that can be read and set.
 */
using System.Runtime.CompilerServices;

namespace Editing
{
	internal interface IPanelState
	{
		[SpecialName]
		string Title();

		[SpecialName]
		bool IsActive();

		[SpecialName]
		void SetActive(bool active);
	}
}
