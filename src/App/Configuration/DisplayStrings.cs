/*
 * Holds label strings fetched once from Bindings.Messages2 at class initialization; the fields are
 * not readonly, so any code in the assembly can overwrite them.
 */
namespace App.Configuration {
    internal static class DisplayStrings {
        public static string emptyText = "";
        public static string labelText01 = Bindings.Messages2.LabelText01();
        public static string labelText02 = Bindings.Messages2.LabelText02();
        public static string labelText03 = Bindings.Messages2.LabelText03();
        public static string labelText04 = Bindings.Messages2.LabelText04();
    }
}
