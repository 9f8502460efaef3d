/*
 * Builds fixed lists of status items for page labels and exposes them in a read-only dictionary
 * keyed by print text keys. Each list comes from its own private factory. The dictionary
 * initializer calls both factories once, when the class is initialized, so later lookups read
 * lists that are already built.
 */
using System.Collections.Generic;
using App.Configuration;
using App.Reports.Grouping;
using App.StatusModels;
using Bindings;
using Printing;

namespace App.Reports
{
    /// <summary>
    /// GUI標題の配置定義辞書
    /// </summary>
    internal static class ColumnTemplates
    {
        /// <summary>
        /// Seven items in a fixed order. Only the first two pass true as the fifth argument. Only
        /// the fourth to sixth bind a cell reference, to Field1027, Field1028 and Field1029 in that
        /// order.
        /// </summary>
        private static StatusItemList CreatePageNumberItems()
        {
            return new StatusItemList(new StatusItemInfo[]{
                new StatusItemInfo(PageLabelKeys.LabelKeyOne, Messages2.EmptyCaption(), null, null, true, null, null),
                new StatusItemInfo(PageLabelKeys.LabelKeyTwo, Messages2.StatusCaption(), System.Drawing.Color.Yellow, System.Drawing.Color.Maroon, true, null, null),
                new StatusItemInfo(PageLabelKeys.LabelKeyThree, Messages2.EmptyCaption(), null, null, false, null, null),
                new StatusItemInfo(PageLabelKeys.LabelKeyFour, Messages2.StatusCaption1(), System.Drawing.Color.White, System.Drawing.Color.Teal, false, null, new CellReference(FieldId.Field1027, null, null)),
                new StatusItemInfo(PageLabelKeys.LabelKeyFive, Messages2.StatusCaption2(), System.Drawing.Color.White, System.Drawing.Color.Teal, false, null, new CellReference(FieldId.Field1028, null, null)),
                new StatusItemInfo(PageLabelKeys.LabelKeySix, Messages2.StatusCaption3(), System.Drawing.Color.White, System.Drawing.Color.Maroon, false, null, new CellReference(FieldId.Field1029, null, null)),
                new StatusItemInfo(PageLabelKeys.LabelKeySeven, Messages2.EmptyCaption(), null, null, false, null, null),
            });
        }
        /// <summary>
        /// Two items with no colors and no cell reference; only the first passes true as the fifth
        /// argument.
        /// </summary>
        private static StatusItemList CreatePageCountItems()
        {
            return new StatusItemList(new[]
            {
                new StatusItemInfo(PageLabelKeys.PageNumberLabel, Messages2.EmptyCaption(), null, null, true, null, null),
                new StatusItemInfo(PageLabelKeys.LabelKeyNine, Messages2.EmptyCaption(), null, null, false, null, null)
            });
        }

        /// <summary>
        /// The field is not readonly, so the reference itself can be reassigned, but its declared
        /// type offers no way to add entries. A duplicate key in this initializer would throw while
        /// the class initializes.
        /// </summary>
        public static IReadOnlyDictionary<string,StatusItemList> ColumnSets = new Dictionary<string,StatusItemList>()
        {
            {PrintKeys.PageNumberText, CreatePageNumberItems() },
            {PrintKeys.PageCountText, CreatePageCountItems() },
        };
    }
}
