/*
 * Describes one selectable choice: a ParentItem tag plus an ordered list of labelled cells with
 * optional colours. The static factories wrap the data in a ParentItem. Object data must be
 * non-null, because ParentItem rejects null. StatusCode data makes a keyed tag. The With methods
 * set styles and a back colour on the same instance and return it, so calls can be chained.
 * BuildCells turns the labels into new ChildItem objects on each call, reading the back colour at
 * that moment.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using App.Reports.Grouping;
using App.Storage;

namespace App.Collections
{
	internal sealed class ChoiceEntry
	{
		private readonly IEnumerable<LabelWithColor> specs;
		private Color? backColor;
		private readonly ParentItem tag;
		private CellReference normalStyle;
		private CellReference selectedStyle;

		/// <summary>
		/// Plain strings become labels with no colour, so their cells keep the default fore colour.
		/// </summary>
		private ChoiceEntry(ParentItem data, params string[] items) : this(data, items.Select(x => new LabelWithColor(x, null)).ToArray()) { }

		private ChoiceEntry(ParentItem data, params LabelWithColor[] items)
		{
			tag = data;
			specs = items;
		}
		
		public static ChoiceEntry Create(object data, params string[] items)
		{
			return new ChoiceEntry(new ParentItem(data), items);
		}

		public static ChoiceEntry Create(object data, params LabelWithColor[] items)
		{
			return new ChoiceEntry(new ParentItem(data), items);
		}
		
		public static ChoiceEntry CreateKeyed(StatusCode data, params string[] items)
		{
			return new ChoiceEntry(new ParentItem(data), items);
		}

		public static ChoiceEntry CreateKeyed(StatusCode data, params LabelWithColor[] items)
		{
			return new ChoiceEntry(new ParentItem(data), items);
		}

		public ChoiceEntry WithNormalStyle(CellReference size)
		{
			SetNormalStyle(size);
			return this;
		}

		public ChoiceEntry WithSelectedStyle(CellReference size)
		{
			SetSelectedStyle(size);
			return this;
		}

		public ChoiceEntry WithBackColor(Color color)
		{
			SetBackColor(new Color?(color));
			return this;
		}

		private ChildItem CreateChild(LabelWithColor item)
		{
			// The label's colour becomes the cell's fore colour. Every cell shares the entry's
			// back colour, which is null unless WithBackColor was called.
			return new ChildItem(item.GetText(), item.GetColor(), GetBackColor());
		}

		/// <summary>
		/// Throws InvalidOperationException when the entry has no labels, because First is called
		/// on an empty array.
		/// </summary>
		public string FirstText()
		{
			return BuildCells().First().GetText();
		}

		public IEnumerable<LabelWithColor> GetSpecs()
		{
			return specs;
		}

		public Color? GetBackColor()
		{
			return backColor;
		}

		private void SetBackColor(Color? value)
		{
			backColor = value;
		}

		public ParentItem GetTag()
		{
			return tag;
		}

		public CellReference GetNormalStyle()
		{
			return normalStyle;
		}

		private void SetNormalStyle(CellReference value)
		{
			normalStyle = value;
		}

		public CellReference GetSelectedStyle()
		{
			return selectedStyle;
		}

		private void SetSelectedStyle(CellReference value)
		{
			selectedStyle = value;
		}

		/// <summary>
		/// Builds fresh objects every time, so a back colour set later is picked up by later calls.
		/// </summary>
		public ChildItem[] BuildCells()
		{
			return GetSpecs().Select(x => CreateChild(x)).ToArray();
		}
	}
}
