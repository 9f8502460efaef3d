/*
 * Event data for a finished choice: the picked row's ParentItem, or a null item with the cancel
 * flag set to true.
 */
using System;

namespace App.Collections
{
	internal sealed class CellValueArgs : EventArgs
	{
		private readonly ParentItem item;
		private readonly bool isCancel;

		public CellValueArgs(ParentItem data, bool isback)
		{
			item = data;
			isCancel = isback;
		}
		
		public ParentItem GetItem()
		{
			return item;
		}

		public bool IsCancel()
		{
			return isCancel;
		}
	}
}
