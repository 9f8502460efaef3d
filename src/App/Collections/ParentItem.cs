/*
 * Holds either a non-null object value or a StatusCode key. GridPanel stores it as a row tag,
 * matches unkeyed values in SelectRowByTag and returns it in CellValueArgs.
 */
using System;
using App.Storage;
using Bindings;

namespace App.Collections
{
	internal sealed class ParentItem
	{
		private readonly object value;
		private readonly StatusCode? key;

		public ParentItem(object data)
		{
			// A null value is rejected here, so an unkeyed item always has a value.
			value = data ?? throw new ArgumentNullException(Messages2.ftp());
		}

		public ParentItem(StatusCode data)
		{
			key = data;
		}

		public bool HasKey()
		{
			return GetKey().HasValue;
		}

		public object GetValue()
		{
			// Keyed items have no value, so asking for one throws instead of returning null.
			if (HasKey())
			{
				throw new InvalidOperationException(Messages2.fto());
			}
			return value;
		}

		public StatusCode? GetKey()
		{
			return key;
		}
	}
}
