/*
 * Moves rows of values between the parallel lists a ParameterRegistry holds for each FieldId. A
 * "row" is the entry at one index in every listed field's list. ReadRange snapshots each row of an
 * ItemRange as an EntryPairs of field/value pairs. WriteGroups applies such snapshots from a start
 * index and stops at the end of the shortest list. SwapRanges, MoveRangeDown and MoveRangeUp are
 * built from these two steps. LoadGroups keeps one snapshot in the groups field so InsertItems and
 * IsInEveryGroup can use it later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Configuration;
using App.Reports.Translation;
using Bindings;

namespace App.Core
{
    internal sealed class ItemRangeSync
    {
        public ItemRangeSync(ParameterRegistry registry)
        {
            this.registry = registry;
        }

        /// <summary>
        /// Gives the last index that exists in every listed field, i.e. the shortest list's Count -
        /// 1. Min throws InvalidOperationException if q is empty.
        /// </summary>
        public int MinLastIndex(IEnumerable<FieldId> q)
        {
            return q.Select(this.LastIndex).Min();
        }

        public bool AllIndicesAvailable(ItemRange q)
        {
            // Is true only when every entry in the range, across every field, passes
            // CheckSecondaryFlag. A range of length zero gives true.
            return Enumerable.Range(q.Start(), q.Length()).All((r) => q.Items().All((s) => this.registry.EntriesFor(s)[r].CheckSecondaryFlag()));
        }

        public bool IsInEveryGroup(IEnumerable<FieldId> q)
        {
            // Returns false until LoadGroups has stored a snapshot.
            if (this.groups == null)
            {
                return false;
            }

            foreach (FieldId l in q)
            {
                // A field counts as present only if it is a key in every loaded group. An empty q,
                // or an empty snapshot, therefore gives true.
                if (this.groups.Any(o => !o.GetKeys().Contains(l)))
                {
                    return false;
                }
            }

            return true;
        }

        public void LoadGroups(ItemRange q)
        {
            this.groups = this.ReadRange(q);
        }

        /// <summary>
        /// Requires LoadGroups first, because groups is null until then. Keys in the snapshot that
        /// are not in q are skipped by WriteGroups.
        /// </summary>
        public void InsertItems(int p, IEnumerable<FieldId> q)
        {
            this.WriteGroups(p, q, this.groups);
        }

        public void SwapRanges(ItemRange p, ItemRange q)
        {
            // Rejects ranges where either end of p lies inside q.
            if (ComparableExtensions.IsInRange<int>(p.Start(), q.Start(), q.End()) || ComparableExtensions.IsInRange<int>(p.End(), q.Start(), q.End()))
            {
                throw new ArgumentOutOfRangeException(Messages2.fkr());
            }

            // Both ranges must list the same fields in the same order, because one field list is
            // used to write both blocks.
            if (!p.Items().SequenceEqual(q.Items()))
            {
                throw new ArgumentException(Messages2.fkr());
            }

            FieldId[] items = p.Items();
            // Example with adjacent p = 4..6 and q = 2..3: lower is q and upper is p. Upper's
            // three rows are written at 2..4, then lower's two rows at 2 + 3 = 5..6, which
            // exchanges the blocks.
            ItemRange lower = (p.Start() >= q.Start()) ? q : p;
            ItemRange upper = (p.Start() > q.Start()) ? p : q;
            EntryPairs[] lowerGroups = this.ReadRange(lower);
            EntryPairs[] upperGroups = this.ReadRange(upper);
            this.WriteGroups(lower.Start(), items, upperGroups);
            this.WriteGroups(lower.Start() + upper.Length(), items, lowerGroups);
        }

        public void WriteRange(ItemRange q)
        {
            // Rebuilds each row from the entries' GetInner results, whereas ReadRange uses
            // GetInnerValue. It then writes them back at the same indices.
            EntryPairs[] groups = Enumerable.Range(q.Start(), q.Length()).Select((o) =>
                q.Items().Select((k) =>
                    new KeyValueEntry(k, this.registry.EntriesFor(k)[o].GetInner())
                )
            ).Select((r) => new EntryPairs(r.ToArray())).ToArray();
            this.WriteGroups(q.Start(), q.Items(), groups);
        }

        public void MoveRangeDown(ItemRange q)
        {
            int last = this.MinLastIndex(q.Items());
            // Example: q = 2..3 with shortest last index 9. following is 4..9 (6 rows) and is
            // written at 2..7. rest is 8..9 and is rewritten in place by WriteRange.
            ItemRange following = new ItemRange(q.Items(), q.End() + 1, last);
            EntryPairs[] groups = this.ReadRange(following);
            this.WriteGroups(q.Start(), q.Items(), groups);
            ItemRange rest = new ItemRange(q.Items(), q.Start() + following.Length(), last);
            this.WriteRange(rest);
        }

        public void MoveRangeUp(ItemRange q)
        {
            int last = this.MinLastIndex(q.Items());
            // Example: q = 2..3 with last index 9. Rows 2..9 are read and written from index 4,
            // and WriteGroups stops after 9, so only old rows 2..7 land at 4..9. Rows 2..3 are
            // then rewritten in place.
            ItemRange tail = new ItemRange(q.Items(), q.Start(), last);
            EntryPairs[] groups = this.ReadRange(tail);
            this.WriteGroups(q.End() + 1, tail.Items(), groups);
            this.WriteRange(q);
        }

        private EntryPairs[] ReadRange(ItemRange q)
        {
            return Enumerable.Range(q.Start(), q.Length()).Select((o) =>
                q.Items().Select((k) =>
                    new KeyValueEntry(k, this.registry.EntriesFor(k)[o].GetInnerValue())
                )
            ).Select((r) => new EntryPairs(r.ToArray())).ToArray();
        }

        private void WriteGroups(int p, IEnumerable<FieldId> q, EntryPairs[] r)
        {
            int last = this.MinLastIndex(q);
            foreach (EntryPairs group in r)
            {
                // Snapshot rows past the shortest list's end are dropped, not appended.
                if (p > last)
                {
                    break;
                }

                foreach (KeyValueEntry entry in group)
                {
                    // Only fields named in q are written; other keys in the snapshot are ignored.
                    if (q.Contains(entry.Key))
                    {
                        this.registry.EntriesFor(entry.Key)[p].ExecuteWithArgument(entry.Value);
                    }
                }

                p++;
            }
        }

        private int LastIndex(FieldId field)
        {
            return this.registry.EntriesFor(field).Count - 1;
        }

        private readonly ParameterRegistry registry;

        private EntryPairs[] groups;
    }

    /// <summary>
    /// Describes a block of rows over a fixed field list, with Start and End both inclusive.
    /// </summary>
    internal sealed class ItemRange
    {
        public FieldId[] Items()
        {
            return items;
        }

        public int Start()
        {
            return start;
        }

        public int End()
        {
            return end;
        }

        public int Length()
        {
            // Inclusive count, e.g. 4..6 gives 3. Nothing checks that start <= end.
            return End() - Start() + 1;
        }

        public ItemRange(IEnumerable<FieldId> items, int start, int end)
        {
            // Copies the fields into an array here, so later changes to the passed sequence do not
            // affect the range.
            this.items = items.ToArray();
            this.start = start;
            this.end = end;
        }

        private readonly FieldId[] items;

        private readonly int start;

        private readonly int end;
    }
}
