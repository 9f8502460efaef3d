namespace Utilities
{
    using Bindings;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SequenceExtensions
    {
        /// <summary>
        /// Disposes every element that implements IDisposable.
        /// </summary>
        public static void DisposeAll<TSource>(this IEnumerable<TSource> source) {
            if (source == null) {
                throw new ArgumentNullException(Messages2.flc());
            }

            // Items are disposed in enumeration order, and null or non-disposable items are
            // skipped. An exception from one Dispose stops the rest.
            foreach (var item in source)
            {
                var disposable = item as IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
        }


        /// <summary>
        /// Finds the index of the first occurrence of an item
        /// </summary>
        public static int IndexOf<TSource>(this IEnumerable<TSource> source, TSource value) {
            // Uses object.Equals, so null matches null. When nothing matches, First throws
            // InvalidOperationException instead of returning -1.
            return source.Select((item, index) => (Item: item, Index: index)).First(pair => Equals(pair.Item, value)).Index;
        }
    }
}
