/*
 * Exposes fifty-three strings as public static readonly fields, each filled by one call to the
 * like-numbered method on Bindings.Messages2, so callers read a stored value instead of calling
 * that method each time. The values are fetched once, when the runtime initializes the class, and
 * then stay the same for the rest of the process even if what Messages2 would return later
 * changes. Nothing here reloads or resets them.
 */
namespace App.Config {

    /// <summary>
    /// Since the class has no static constructor, C# lets the runtime run all these initializers at
    /// any time before the first field is read, not exactly at that read. All fields are
    /// initialized together, so reading one of them triggers every Messages2 call. If any call
    /// throws, the error surfaces as a TypeInitializationException, and every later access to any
    /// field of the class fails the same way.
    /// </summary>
    public static class LocalizedStrings {

        /// <summary>
        /// Initializers run in textual order, from this field down to LocalizedText53. Because the
        /// fields are readonly, no code outside the initializers can reassign them, so a different
        /// text has to come from the matching Messages2 method.
        /// </summary>
        public static readonly string LocalizedText01 = Bindings.Messages2.LocalizedText01();
        public static readonly string LocalizedText02 = Bindings.Messages2.LocalizedText02();
        public static readonly string LocalizedText03 = Bindings.Messages2.LocalizedText03();
        public static readonly string LocalizedText04 = Bindings.Messages2.LocalizedText04();
        public static readonly string LocalizedText05 = Bindings.Messages2.LocalizedText05();
        public static readonly string LocalizedText06 = Bindings.Messages2.LocalizedText06();
        public static readonly string LocalizedText07 = Bindings.Messages2.LocalizedText07();
        public static readonly string LocalizedText08 = Bindings.Messages2.LocalizedText08();
        public static readonly string LocalizedText09 = Bindings.Messages2.LocalizedText09();
        public static readonly string LocalizedText10 = Bindings.Messages2.LocalizedText10();
        public static readonly string LocalizedText11 = Bindings.Messages2.LocalizedText11();
        public static readonly string LocalizedText12 = Bindings.Messages2.LocalizedText12();
        public static readonly string LocalizedText13 = Bindings.Messages2.LocalizedText13();
        public static readonly string LocalizedText14 = Bindings.Messages2.LocalizedText14();
        public static readonly string LocalizedText15 = Bindings.Messages2.LocalizedText15();
        public static readonly string LocalizedText16 = Bindings.Messages2.LocalizedText16();
        public static readonly string LocalizedText17 = Bindings.Messages2.LocalizedText17();
        public static readonly string LocalizedText18 = Bindings.Messages2.LocalizedText18();
        public static readonly string LocalizedText19 = Bindings.Messages2.LocalizedText19();
        public static readonly string LocalizedText20 = Bindings.Messages2.LocalizedText20();
        public static readonly string LocalizedText21 = Bindings.Messages2.LocalizedText21();
        public static readonly string LocalizedText22 = Bindings.Messages2.LocalizedText22();
        public static readonly string LocalizedText23 = Bindings.Messages2.LocalizedText23();
        public static readonly string LocalizedText24 = Bindings.Messages2.LocalizedText24();
        public static readonly string LocalizedText25 = Bindings.Messages2.LocalizedText25();
        public static readonly string LocalizedText26 = Bindings.Messages2.LocalizedText26();
        public static readonly string LocalizedText27 = Bindings.Messages2.LocalizedText27();
        public static readonly string LocalizedText28 = Bindings.Messages2.LocalizedText28();
        public static readonly string LocalizedText29 = Bindings.Messages2.LocalizedText29();
        public static readonly string LocalizedText30 = Bindings.Messages2.LocalizedText30();
        public static readonly string LocalizedText31 = Bindings.Messages2.LocalizedText31();
        public static readonly string LocalizedText32 = Bindings.Messages2.LocalizedText32();
        public static readonly string LocalizedText33 = Bindings.Messages2.LocalizedText33();
        public static readonly string LocalizedText34 = Bindings.Messages2.LocalizedText34();
        public static readonly string LocalizedText35 = Bindings.Messages2.LocalizedText35();
        public static readonly string LocalizedText36 = Bindings.Messages2.LocalizedText36();
        public static readonly string LocalizedText37 = Bindings.Messages2.LocalizedText37();
        public static readonly string LocalizedText38 = Bindings.Messages2.LocalizedText38();
        public static readonly string LocalizedText39 = Bindings.Messages2.LocalizedText39();
        public static readonly string LocalizedText40 = Bindings.Messages2.LocalizedText40();
        public static readonly string LocalizedText41 = Bindings.Messages2.LocalizedText41();
        public static readonly string LocalizedText42 = Bindings.Messages2.LocalizedText42();
        public static readonly string LocalizedText43 = Bindings.Messages2.LocalizedText43();
        public static readonly string LocalizedText44 = Bindings.Messages2.LocalizedText44();
        public static readonly string LocalizedText45 = Bindings.Messages2.LocalizedText45();
        public static readonly string LocalizedText46 = Bindings.Messages2.LocalizedText46();
        public static readonly string LocalizedText47 = Bindings.Messages2.LocalizedText47();
        public static readonly string LocalizedText48 = Bindings.Messages2.LocalizedText48();
        public static readonly string LocalizedText49 = Bindings.Messages2.LocalizedText49();
        public static readonly string LocalizedText50 = Bindings.Messages2.LocalizedText50();
        public static readonly string LocalizedText51 = Bindings.Messages2.LocalizedText51();
        public static readonly string LocalizedText52 = Bindings.Messages2.LocalizedText52();
        /// <summary>
        /// Last field of the run; a new field with its own Messages2 call would join the same
        /// one-time initialization.
        /// </summary>
        public static readonly string LocalizedText53 = Bindings.Messages2.LocalizedText53();
    }
}
