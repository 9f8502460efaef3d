/*
 * Exposes thirty-seven message strings, each copied into a static readonly field from the
 * Messages2 getter with the same number.
 */
namespace Resources
{
    using Bindings;

    /// <summary>
    /// Field initializers run in declaration order the first time any member is accessed, so every
    /// getter is called together at that point. If one throws, the type fails to initialize and
    /// every later access raises TypeInitializationException.
    /// </summary>
    public static class MessageResources
    {
        /// <summary>
        /// The numbers pair one to one: MessageText01 takes GetString01, and so on up to 37.
        /// </summary>
        public static readonly string MessageText01 = Messages2.GetString01();
        public static readonly string MessageText02 = Messages2.GetString02();
        public static readonly string MessageText03 = Messages2.GetString03();
        public static readonly string MessageText04 = Messages2.GetString04();
        public static readonly string MessageText05 = Messages2.GetString05();
        public static readonly string MessageText06 = Messages2.GetString06();
        public static readonly string MessageText07 = Messages2.GetString07();
        public static readonly string MessageText08 = Messages2.GetString08();
        public static readonly string MessageText09 = Messages2.GetString09();
        public static readonly string MessageText10 = Messages2.GetString10();
        public static readonly string MessageText11 = Messages2.GetString11();
        public static readonly string MessageText12 = Messages2.GetString12();
        public static readonly string MessageText13 = Messages2.GetString13();
        public static readonly string MessageText14 = Messages2.GetString14();
        public static readonly string MessageText15 = Messages2.GetString15();
        public static readonly string MessageText16 = Messages2.GetString16();
        public static readonly string MessageText17 = Messages2.GetString17();
        public static readonly string MessageText18 = Messages2.GetString18();
        public static readonly string MessageText19 = Messages2.GetString19();
        public static readonly string MessageText20 = Messages2.GetString20();
        public static readonly string MessageText21 = Messages2.GetString21();
        public static readonly string MessageText22 = Messages2.GetString22();
        public static readonly string MessageText23 = Messages2.GetString23();
        public static readonly string MessageText24 = Messages2.GetString24();
        public static readonly string MessageText25 = Messages2.GetString25();
        public static readonly string MessageText26 = Messages2.GetString26();
        public static readonly string MessageText27 = Messages2.GetString27();
        public static readonly string MessageText28 = Messages2.GetString28();
        public static readonly string MessageText29 = Messages2.GetString29();
        public static readonly string MessageText30 = Messages2.GetString30();
        public static readonly string MessageText31 = Messages2.GetString31();
        public static readonly string MessageText32 = Messages2.GetString32();
        public static readonly string MessageText33 = Messages2.GetString33();
        public static readonly string MessageText34 = Messages2.GetString34();
        public static readonly string MessageText35 = Messages2.GetString35();
        public static readonly string MessageText36 = Messages2.GetString36();
        public static readonly string MessageText37 = Messages2.GetString37();
    }
}
