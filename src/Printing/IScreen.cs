/*
 * Describes a screen with a read-only title, a status string and an enabled flag that can be read
 * and set, and an origin and extent given as cell references.
 */
using System.Runtime.CompilerServices;
using App.Reports.Grouping;

namespace Printing
{
	internal interface IScreen
	{
		[SpecialName]
		string Title();

		[SpecialName]
		string Status();

		[SpecialName]
		void SetStatus(string status);

		[SpecialName]
		CellReference Origin();

		[SpecialName]
		bool IsEnabled();

		[SpecialName]
		void SetEnabled(bool enabled);

		[SpecialName]
		CellReference Extent();
	}
}
