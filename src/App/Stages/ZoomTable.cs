/*
 * Supplies zoom percentages for the five preset stages and resolves Stage.Current from stored
 * application data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using App.Contracts;

namespace App.Stages
{
    internal static class ZoomTable
    {
        private static readonly Dictionary<Stage, int> presets = new Dictionary<Stage, int>()
        {
            { Stage.Percent60, 60 },
            { Stage.Percent80, 80 },
            { Stage.Percent100, 100 },
            { Stage.Percent120, 120 },
            { Stage.Percent150, 150 },
        };
        public static IReadOnlyDictionary<Stage, int> Presets => presets;

        /// <summary>
        /// For Stage.Current the flag picks the stored start page when true and the stored zoom
        /// when false; any other stage is looked up in Presets, so Stage.Percent120 gives 120, and
        /// a stage without a preset throws KeyNotFoundException.
        /// </summary>
        public static int GetZoomPercent(Stage stage, bool useStartPage)
        {
            switch (stage)
            {
                case Stage.Current:
                    if (!useStartPage)
                    {
                        return AppData.GetZoom();
                    }
                    return AppData.GetStartPage();
                default:
                    return Presets[stage];
            }
        }
    }
}
