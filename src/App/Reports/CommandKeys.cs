/*
 * Names the grid's menu commands with strings from Messages2, read once when the class is first
 * used. MenuItemCatalog uses them as dictionary keys, so each must differ from the others or a
 * later entry replaces an earlier one.
 */
using Bindings;

namespace App.Reports {
    public static class CommandKeys {
        public static readonly string SelectRow = Messages2.gwk();
        public static readonly string InspectItem = Messages2.fpi();
        public static readonly string CopyText = Messages2.gwd();
        public static readonly string CopyRange = Messages2.hbn();
        public static readonly string PasteRange = Messages2.gwl();
        public static readonly string ExtendSelection = Messages2.gwm();
        public static readonly string ResetRange = Messages2.gwn();

        public static readonly string ToggleFilter = Messages2.gwo();
        public static readonly string DeleteItem = Messages2.gwp();
        public static readonly string RemoveRow = Messages2.gwq();
        public static readonly string InsertRow = Messages2.gwr();
        public static readonly string Separator = Messages2.gws();
    }
}
