/*
 * Mutable pair of an int level and an enabled flag; nothing here limits the level, and
 * LevelSerializer applies its limits only when reading.
 */
namespace App.Contracts
{
	internal class LevelSetting
	{
		private int level;
		private bool enabled;

		public int Level
		{
			get
			{
				return this.level;
			}
			set
			{
				this.level = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}

		public LevelSetting(int level, bool enabled)
		{
			this.Level = level;
			this.Enabled = enabled;
		}
	}
}
