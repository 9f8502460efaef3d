// Stand-in for System.Management.ManagementObjectCollection: the instances GetInstances found.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		private readonly IReadOnlyList<ManagementBaseObject> items;

		internal ManagementObjectCollection(IReadOnlyList<ManagementBaseObject> items)
		{
			this.items = items;
		}

		public int Count => this.items.Count;

		public IEnumerator GetEnumerator() => this.items.GetEnumerator();

		/// <summary>
		/// Empty here; System.Management's Dispose releases its WMI enumerator.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
