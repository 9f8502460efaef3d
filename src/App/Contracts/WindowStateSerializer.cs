/*
 * Stores a WindowPlacement as five values: the four sides of its bounds and its window state as an
 * int. Each key name is the constructor's prefix joined directly to the name RectangleSerializer
 * uses, with no separator added, and all of them go in the bag's top directory, so placements with
 * different prefixes can sit side by side in one key.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Reports.Translation;
using Bindings;

namespace App.Contracts
{
	internal class WindowStateSerializer : IRecordConverter<WindowPlacement>
	{
		private readonly string leftKey;
		private readonly string topKey;
		private readonly string widthKey;
		private readonly string heightKey;
		private readonly string windowStateKey;

		public WindowStateSerializer(string pathPrefix)
		{
			this.leftKey = pathPrefix + Messages2.fkm();
			this.topKey = pathPrefix + Messages2.fkn();
			this.widthKey = pathPrefix + Messages2.fko();
			this.heightKey = pathPrefix + Messages2.fkp();
			this.windowStateKey = pathPrefix + Messages2.fkq();
		}

		public SettingsBag Serialize(WindowPlacement value)
		{
			SettingsBag regSection = new SettingsBag();
			int? left = (value != null) ? new int?(value.GetBounds().Left) : null;
			regSection.Set(null, this.leftKey, left);
			int? top = (value != null) ? new int?(value.GetBounds().Top) : null;
			regSection.Set(null, this.topKey, top);
			int? width = (value != null) ? new int?(value.GetBounds().Width) : null;
			regSection.Set(null, this.widthKey, width);
			int? height = (value != null) ? new int?(value.GetBounds().Height) : null;
			regSection.Set(null, this.heightKey, height);
			FormWindowState? windowState = value?.GetWindowState();
			// FormWindowState is stored as its integer value, for example Maximized as 2, and cast
			// back on reading.
			regSection.Set(null, this.windowStateKey, (int)windowState.Value);
			return regSection;
		}

		public WindowPlacement Deserialize(SettingsBag value)
		{
			int left = (int)value?.Get(null, this.leftKey);
			int top = (int)value?.Get(null, this.topKey);
			int width = (int)value?.Get(null, this.widthKey);
			int height = (int)value?.Get(null, this.heightKey);
			FormWindowState windowState = (FormWindowState)value?.Get(null, this.windowStateKey);
			// The bounds go back through Rectangle(left, top, width, height), so right and bottom
			// are recomputed.
			return new WindowPlacement(new Rectangle(left, top, width, height), windowState);
		}
	}
}
