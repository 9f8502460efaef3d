/*
 * Names a registry key as a hive plus subkey segments; Path joins them with Path.Combine each time
 * it is read, putting the directory separator between segments.
 */
using System.Collections.Generic;
using System.IO;

namespace App.Contracts
{
	public class RegistryPath
	{
		private readonly string[] segments;
		private readonly ConverterMode hive;

		public ConverterMode Hive
		{
			get
			{
				return this.hive;
			}
		}

		public IReadOnlyList<string> Segments
		{
			get
			{
				return this.segments;
			}
		}

		public string Path
		{
			get
			{
				return System.IO.Path.Combine(this.segments);
			}
		}

		public RegistryPath(ConverterMode hive, params string[] subKeys)
		{
			this.hive = hive;
			this.segments = subKeys;
		}
	}
}
