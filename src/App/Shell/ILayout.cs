/*
 * Describes a layout element with a name, visibility, bounds and spacing, each exposed as a getter
 * and setter pair, plus a Close method that takes no arguments.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace App.Shell
{
	internal interface ILayout
	{
		[SpecialName]
		string Name();

		[SpecialName]
		void SetName(string name);

		[SpecialName]
		bool IsVisible();

		[SpecialName]
		void SetVisible(bool visible);

		[SpecialName]
		Rectangle Bounds();

		[SpecialName]
		void SetBounds(Rectangle bounds);

		[SpecialName]
		int Spacing();

		[SpecialName]
		void SetSpacing(int spacing);

		void Close();
	}
}
