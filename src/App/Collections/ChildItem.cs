/*
 * Immutable cell text with optional colours. ChoiceEntry.BuildCells makes one per label: the
 * label's colour is the fore colour, and the entry's shared back colour is the back colour.
 */
using System.Drawing;

namespace App.Collections
{
	internal sealed class ChildItem
	{
		private readonly string text;
		private readonly Color? foreColor;
		private readonly Color? backColor;

		public ChildItem(string text, Color? fore, Color? back)
		{
			this.text = text;
			foreColor = fore;
			backColor = back;
		}

		public string GetText()
		{
			return text;
		}

		public Color? GetForeColor()
		{
			return foreColor;
		}
		public Color? GetBackColor()
		{
			return backColor;
		}
	}
}
