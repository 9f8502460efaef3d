/*
 * Keeps a most-recent-first list of file paths, capped at the capacity given to the constructor.
 * LoadItems replaces the whole list, AddToFront moves or inserts a path at the head, and
 * GetDisplayName shortens a path that lies in a given directory. Enumeration walks the live list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bindings;

namespace App.Contracts
{
    [System.Reflection.DefaultMember("Item")]
    internal class RecentFiles : IEnumerable<string>, IEnumerable
    {
        private readonly int capacity;

        private List<string> items;

        public int GetCapacity()
        {
            return capacity;
        }

        private List<string> GetItems()
        {
            return items;
        }

        private void SetItems(List<string> value)
        {
            items = value;
        }

        public string GetItem(int index)
        {
            return GetItems()[index];
        }

        public RecentFiles(int capacity)
        {
            SetItems(new List<string>());
            this.capacity = capacity;
        }

        public void LoadItems(IEnumerable<string> files)
        {
            if (files == null)
            {
                throw new ArgumentNullException(Messages2.Κ());
            }
            // Null and empty entries are dropped before the cap, so with capacity 2 the input ["",
            // "a", "b", "c"] loads as ["a", "b"]. The query is lazy and runs inside AddRange,
            // after Clear.
            IEnumerable<string> nonEmpty = files.Where((string item) => !string.IsNullOrEmpty(item)).Take(GetCapacity());
            GetItems().Clear();
            GetItems().AddRange(nonEmpty);
        }

        public void AddToFront(string file)
        {
            if (file == null)
            {
                throw new ArgumentNullException(Messages2.Ҹ());
            }
            // Earlier copies are removed by case-sensitive equality, then the list is rebuilt to
            // the cap. With capacity 3 and [a, b, c], adding b gives [b, a, c]; adding d gives [d,
            // b, a, c], trimmed to [d, b, a].
            GetItems().RemoveAll((string item) => item.Equals(file));
            GetItems().Insert(0, file);
            SetItems(GetItems().Take(GetCapacity()).ToList());
        }

        public string GetDisplayName(int index, string currentDirectory)
        {
            // An index at or past the end yields an empty string instead of throwing.
            if (Enumerable.Count<string>(this) <= index)
            {
                return "";
            }
            string name = GetItems()[index];
            // With "C:\docs\a.txt" and currentDirectory "C:\docs" this yields "a.txt". The
            // comparison is exact and case-sensitive, so "c:\docs" keeps the full path.
            if (Path.GetDirectoryName(name).Equals(currentDirectory))
            {
                name = Path.GetFileName(name);
            }
            return name;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return GetItems().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<string>)this).GetEnumerator();
        }
    }
}
