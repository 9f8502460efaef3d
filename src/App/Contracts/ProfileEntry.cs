/*
 * Immutable set of three strings, name, path and label, fixed by the constructor and exposed
 * read-only; the constructor accepts null for any of them.
 */
namespace App.Contracts
{
	internal class ProfileEntry
	{
		private readonly string name;
		private readonly string path;
		private readonly string label;

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
		}

		public string Label
		{
			get
			{
				return this.label;
			}
		}

		public ProfileEntry(string name, string path, string label)
		{
			this.name = name;
			this.path = path;
			this.label = label;
		}
	}
}
