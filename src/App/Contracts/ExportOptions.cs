/*
 * Holds an export copy count and a collate flag as a mutable object; AppData's lambda for it
 * yields 7 copies without collation.
 */
using System.Security;
using System.Windows.Forms;

namespace App.Contracts
{
    internal class ExportOptions
    {
        private int copies;

        private bool collate;

        public int GetCopies()
        {
            return copies;
        }

        public void SetCopies(int value)
        {
            copies = value;
        }

        public bool GetCollate()
        {
            return collate;
        }

        public void SetCollate(bool value)
        {
            collate = value;
        }

        /// <summary>
        /// Goes through the setters, which store any value as given, zero or negative counts
        /// included.
        /// </summary>
        public ExportOptions(int copies, bool collate)
        {
            SetCopies(copies);
            SetCollate(collate);
        }
    }
}
