/*
 * Maps each zoom mode to a scale factor where 1 means actual size, such as 2.5 for Zoom250 and 0.5
 * for Custom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Printing
{
    static class PrintRangeFactors
    {
        /// <summary>
        /// Auto has no entry, so indexing with it throws KeyNotFoundException.
        /// </summary>
        public static readonly IReadOnlyDictionary<PrintRange, double> Factors = new Dictionary<PrintRange, double>()
        {
            { PrintRange.Zoom500, 5d },
            { PrintRange.Zoom250, 2.5d },
            { PrintRange.Zoom150, 1.5d },
            { PrintRange.Zoom100, 1d },
            { PrintRange.Zoom75, 0.75d },
            { PrintRange.Custom, 0.5d },
            { PrintRange.Zoom25, 0.25d },
            { PrintRange.Reverse, 0.1d },
        };
    }
}
