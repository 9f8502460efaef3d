using System.Drawing;
using System.IO;
using Bindings;

namespace Properties
{
    /// <summary>
    /// The icons of the forms, the toolbar, the tree and the grid. Each is kept as the bytes of an
    /// .ico file in the embedded resource file that EncodedResourceManager finds under the Base64
    /// of its name, and every call returns a new Icon.
    /// </summary>
    internal static class Resources2
    {
        private static readonly EncodedResourceManager resourceManager = new EncodedResourceManager(typeof(Resources2).FullName, typeof(Resources2).Assembly);

        private static Icon GetIcon(string name)
        {
            return new Icon(new MemoryStream((byte[])resourceManager.GetObject(name)));
        }

        public static Icon FormIcon() => GetIcon(nameof(FormIcon));

        public static Icon ResourceIcon01() => GetIcon(nameof(ResourceIcon01));

        public static Icon ResourceIcon02() => GetIcon(nameof(ResourceIcon02));

        public static Icon ResourceIcon03() => GetIcon(nameof(ResourceIcon03));

        public static Icon ResourceIcon04() => GetIcon(nameof(ResourceIcon04));

        public static Icon ResourceIcon05() => GetIcon(nameof(ResourceIcon05));

        public static Icon ResourceIcon06() => GetIcon(nameof(ResourceIcon06));

        public static Icon ResourceIcon07() => GetIcon(nameof(ResourceIcon07));

        public static Icon ResourceIcon08() => GetIcon(nameof(ResourceIcon08));

        public static Icon ResourceIcon09() => GetIcon(nameof(ResourceIcon09));

        public static Icon ResourceIcon10() => GetIcon(nameof(ResourceIcon10));

        public static Icon ResourceIcon11() => GetIcon(nameof(ResourceIcon11));

        public static Icon ResourceIcon12() => GetIcon(nameof(ResourceIcon12));

        public static Icon ResourceIcon13() => GetIcon(nameof(ResourceIcon13));

        public static Icon ResourceIcon14() => GetIcon(nameof(ResourceIcon14));

        public static Icon ResourceIcon15() => GetIcon(nameof(ResourceIcon15));

        public static Icon ResourceIcon16() => GetIcon(nameof(ResourceIcon16));

        public static Icon ResourceIcon17() => GetIcon(nameof(ResourceIcon17));

        public static Icon ResourceIcon18() => GetIcon(nameof(ResourceIcon18));

        public static Icon ResourceIcon19() => GetIcon(nameof(ResourceIcon19));

        public static Icon ResourceIcon20() => GetIcon(nameof(ResourceIcon20));
    }
}
