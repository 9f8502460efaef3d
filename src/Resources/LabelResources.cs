/*
 * Holds four labels that are read from Messages2 once, when the class is first used.
 */
namespace Resources
{
    using Bindings;

    public static class LabelResources
    {
        /// <summary>
        /// These values are fixed after type initialization. Anything Messages2 returns afterwards
        /// is not seen.
        /// </summary>
        public static readonly string TitleText = Messages2.GetString38();
        public static readonly string HeaderText = Messages2.GetString39();
        public static readonly string FooterText = Messages2.GetString40();
        public static readonly string EmptyText = Messages2.GetString41();
    }
}
