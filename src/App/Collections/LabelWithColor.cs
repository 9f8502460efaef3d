/*
 * A label text with an optional colour. ChoiceEntry uses this colour as the cell's fore colour,
 * and plain strings leave it null.
 */
using System.Drawing;

namespace App.Collections
{
	internal sealed class LabelWithColor
	{
		private readonly string text;
		private readonly Color? color;

		public LabelWithColor(string text, Color? back = null)
		{
			this.text = text;
			color = back;
		}

		public string GetText()
		{
			return text;
		}

		public Color? GetColor()
		{
			return color;
		}
	}
}
