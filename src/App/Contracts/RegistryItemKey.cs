/*
 * Identifies one stored value by its subkey directory and value name; two keys are equal when both
 * strings match, and a null directory becomes empty, so (null, "x") equals ("", "x").
 */
using System;
using System.Collections.Generic;
using System.IO;
using Bindings;

namespace App.Contracts
{
	
	public class RegistryItemKey
	{
		private readonly string directory;
		private readonly string name;

		public IReadOnlyList<string> Segments
		{
			get
			{
				// An empty directory splits into one empty segment, and a directory made of a, the
				// separator and b splits into "a" and "b"; SectionCollectionSerializer groups
				// entries by the first of these.
				return this.Directory.Split(new char[]
				{
					Path.DirectorySeparatorChar
				});
			}
		}

		public string Directory
		{
			get
			{
				return this.directory;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public RegistryItemKey(string key) : this(null, key)
		{
		}

		public RegistryItemKey(string regPath, string regKey)
		{
			this.directory = (regPath ?? "");
			this.name = regKey;
		}

		public override bool Equals(object obj)
		{
			RegistryItemKey other = obj as RegistryItemKey;
			return other != null && this.Directory.Equals(other.Directory) && this.Name.Equals(other.Name);
		}

		public override int GetHashCode()
		{
			return (unchecked(-1684161429 * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Directory)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
		}
	}
}
