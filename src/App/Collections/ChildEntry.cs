/*
 * Immutable cell text with optional colours. GridPanel shows the text, applies the fore colour
 * when set and uses the back colour for the bottom border.
 */
using System.Drawing;

namespace App.Collections
{
	internal sealed class ChildEntry
	{
		private readonly string text;
		private readonly Color? foreColor;
		private readonly Color? backColor;

		public ChildEntry(string text, Color? fore, Color? back)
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
