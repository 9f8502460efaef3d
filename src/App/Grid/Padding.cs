// ReSharper disable All

namespace App.Grid
{
    internal struct Padding
    {
        /// <summary>
        /// The field is never assigned, so GetEmpty returns the default padding with all four sides
        /// at zero.
        /// </summary>
        private static readonly Padding empty;

        private int left;
        private int top;
        private int right;
        private int bottom;

        public static Padding GetEmpty() => empty;

        public int GetLeft() => left;

        /// <summary>
        /// Padding is a struct, so a setter changes only the variable it is called on. Setting a
        /// side on the value from GetEmpty leaves the shared empty value unchanged.
        /// </summary>
        public void SetLeft(int value)
        {
            left = value;
        }

        public int GetTop() => top;

        public void SetTop(int value)
        {
            top = value;
        }

        public int GetRight() => right;

        public void SetRight(int value)
        {
            right = value;
        }

        public int GetBottom() => bottom;

        public void SetBottom(int value)
        {
            bottom = value;
        }
    }
}
