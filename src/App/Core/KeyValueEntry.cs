/*
 * Immutable pair of a FieldId key and an object value, fixed by the constructor; EntryPairs splits
 * lists of these into parallel arrays.
 */
using App.Configuration;

namespace App.Core
{
	internal sealed class KeyValueEntry
	{
		private readonly FieldId key;
		private readonly object value;

		public FieldId Key
		{
			get
			{
				return this.key;
			}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
		}

		public KeyValueEntry(FieldId key, object value)
		{
			this.key = key;
			this.value = value;
		}
	}
}
