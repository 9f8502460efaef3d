/*
 * Exposes thirty-five read-only strings, each filled once from its own Bindings.Messages2 getter
 * when the class is initialized, so callers read stored values instead of calling those getters
 * again. The fields share no state with each other and callers need no particular order of access;
 * the runtime runs the initializers in the order they are written.
 */
using System.Windows.Forms;

namespace App.Configuration
{
    /// <summary>
    /// No static constructor is declared, so the runtime may run these field initializers at any
    /// point up to the first read of a field. If any getter throws, every later access to this
    /// class throws TypeInitializationException.
    /// </summary>
    public static class SettingNames
    {
        /// <summary>
        /// Each field is assigned exactly once, and readonly blocks reassignment, so a value
        /// fetched here stays fixed for the life of the process even if its getter would later
        /// return something different.
        /// </summary>
        public static readonly string SettingValue01 = Bindings.Messages2.GetSettingValue01();

        public static readonly string SettingValue02 = Bindings.Messages2.GetSettingValue02();

        public static readonly string SettingValue03 = Bindings.Messages2.GetSettingValue03();

        public static readonly string SettingValue04 = Bindings.Messages2.GetSettingValue04();

        public static readonly string SettingValue05 = Bindings.Messages2.GetSettingValue05();

        public static readonly string SettingValue06 = Bindings.Messages2.GetSettingValue06();

        public static readonly string SettingValue07 = Bindings.Messages2.GetSettingValue07();

        public static readonly string SettingValue08 = Bindings.Messages2.GetSettingValue08();

        public static readonly string SettingValue09 = Bindings.Messages2.GetSettingValue09();

        public static readonly string SettingValue10 = Bindings.Messages2.GetSettingValue10();

        public static readonly string SettingValue11 = Bindings.Messages2.GetSettingValue11();

        public static readonly string SettingValue12 = Bindings.Messages2.GetSettingValue12();

        public static readonly string SettingValue13 = Bindings.Messages2.GetSettingValue13();

        public static readonly string SettingValue14 = Bindings.Messages2.GetSettingValue14();

        public static readonly string SettingValue15 = Bindings.Messages2.GetSettingValue15();

        public static readonly string SettingValue16 = Bindings.Messages2.GetSettingValue16();

        public static readonly string SettingValue17 = Bindings.Messages2.GetSettingValue17();

        public static readonly string SettingValue18 = Bindings.Messages2.GetSettingValue18();

        public static readonly string SettingValue19 = Bindings.Messages2.GetSettingValue19();

        public static readonly string SettingValue20 = Bindings.Messages2.GetSettingValue20();

        public static readonly string SettingValue21 = Bindings.Messages2.GetSettingValue21();

        public static readonly string SettingValue22 = Bindings.Messages2.GetSettingValue22();

        public static readonly string SettingValue23 = Bindings.Messages2.GetSettingValue23();

        public static readonly string SettingValue24 = Bindings.Messages2.GetSettingValue24();

        public static readonly string SettingValue25 = Bindings.Messages2.GetSettingValue25();

        public static readonly string SettingValue26 = Bindings.Messages2.GetSettingValue26();

        public static readonly string SettingValue27 = Bindings.Messages2.GetSettingValue27();

        public static readonly string SettingValue28 = Bindings.Messages2.GetSettingValue28();

        public static readonly string SettingValue29 = Bindings.Messages2.GetSettingValue29();

        public static readonly string SettingValue30 = Bindings.Messages2.GetSettingValue30();

        public static readonly string SettingValue31 = Bindings.Messages2.GetSettingValue31();

        public static readonly string SettingValue32 = Bindings.Messages2.GetSettingValue32();

        public static readonly string SettingValue33 = Bindings.Messages2.GetSettingValue33();

        public static readonly string SettingValue34 = Bindings.Messages2.GetSettingValue34();

        /// <summary>
        /// Initializers run top to bottom, so if this last getter threw, the whole type would be
        /// unusable even though fields 01 to 34 had already been computed.
        /// </summary>
        public static readonly string SettingValue35 = Bindings.Messages2.GetSettingValue35();

    }
}
