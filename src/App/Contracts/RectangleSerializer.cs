/*
 * Stores a Rectangle as four int values under fixed keys, left, top, width and height, and
 * rebuilds it with the Rectangle(x, y, width, height) constructor; right and bottom are not stored
 * but follow from these.
 */
using System.Drawing;
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	/// <summary>
	/// Rectangle参数 作为键值对写入到注册表。
	/// </summary>
	internal class RectangleSerializer : IRecordConverter<Rectangle>
	{
		private static readonly string leftKey = Messages2.fkm();
		private static readonly string topKey = Messages2.fkn();
		private static readonly string widthKey = Messages2.fko();
		private static readonly string heightKey = Messages2.fkp();

		public SettingsBag Serialize(Rectangle value)
		{
			SettingsBag regSection = new SettingsBag();
			regSection.Set(null, RectangleSerializer.leftKey, value.Left);
			regSection.Set(null, RectangleSerializer.topKey, value.Top);
			regSection.Set(null, RectangleSerializer.widthKey, value.Width);
			regSection.Set(null, RectangleSerializer.heightKey, value.Height);
			return regSection;
		}

		/// <summary>
		/// For example, stored values 10, 20, 300 and 200 give a rectangle whose Right is 310 and
		/// Bottom is 220; all four values must be present and be ints.
		/// </summary>
		public Rectangle Deserialize(SettingsBag value)
		{
			int left = (int)value?.Get(null, RectangleSerializer.leftKey);
			int top = (int)value?.Get(null, RectangleSerializer.topKey);
			int width = (int)value?.Get(null, RectangleSerializer.widthKey);
			int height = (int)value?.Get(null, RectangleSerializer.heightKey);
			return new Rectangle(left, top, width, height);
		}
	}
}
