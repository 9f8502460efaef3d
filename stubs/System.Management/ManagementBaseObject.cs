// Stand-in for System.Management.ManagementBaseObject: one instance with its properties by name.
using System.Collections.Generic;

namespace System.Management
{
	public class ManagementBaseObject
	{
		private readonly IDictionary<string, object> properties;

		internal ManagementBaseObject(IDictionary<string, object> properties)
		{
			this.properties = properties;
		}

		/// <summary>
		/// A property the instance does not have gives null.
		/// </summary>
		public object GetPropertyValue(string propertyName)
		{
			return this.properties.TryGetValue(propertyName, out object value) ? value : null;
		}
	}
}
