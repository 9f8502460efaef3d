/*
 * Compares a set of expected indexes with the indexes actually marked. The constructor fills
 * expected from inclusive ranges, Mark records indexes one at a time, and Verify classifies the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Reports.Translation;
using Bindings;

namespace App.Core
{
	public class ByteRangeMask
	{
		private byte[] marked;
		private byte[] expected;

		public ByteRangeMask(int count, IEnumerable<SizePair> lps)
		{
			this.marked = Enumerable.ToArray<byte>(Enumerable.Repeat<byte>(0, count));
			this.expected = Enumerable.ToArray<byte>(Enumerable.Repeat<byte>(0, count));
			if (lps != null)
			{
				foreach (SizePair range in lps)
				{
					// A range is used only when both ends are below count; one that runs past the
					// end, such as 3 to 7 with count 5, is skipped whole rather than cut short,
					// and a range whose first end exceeds its second sets nothing.
					if (range.GetFirst() < this.expected.Length && range.GetSecond() < this.expected.Length)
					{
						for (int i = range.GetFirst(); i <= range.GetSecond(); i++)
						{
							this.expected[i] = byte.MaxValue;
						}
					}
				}
			}
		}

		public void Mark(int lineIndex)
		{
			if (ComparableExtensions.IsInRange<int>(lineIndex, 0, this.marked.Length - 1))
			{
				this.marked[lineIndex] = byte.MaxValue;
			}
		}

		public CommandKind Verify()
		{
			// Alternate wins if any index was marked without being expected. Extra means the only
			// difference is expected indexes left unmarked.
			if (!Enumerable.SequenceEqual<byte>(expected, marked))
			{
				int num = 0;
				while (num < this.expected.Length)
				{
					if (this.expected[num] == 0 && this.marked[num] == 255)
					{
						return CommandKind.Alternate;
					}
					num++;
				}
				return CommandKind.Extra;
			}
			return CommandKind.Standard;
		}
	}
}
