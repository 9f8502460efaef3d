/*
 * Builds fixed interface data once, when each static class is first used. ResourceStrings exposes
 * read-only strings, MenuCatalog maps one toolbar label to a flat list of menu item definitions,
 * and ControlCatalog maps one viewer key to a tree-shaped list of entries. Every text value comes
 * from calling a Bindings.Messages2 method during static initialization. The three classes do not
 * call one another. Some of them draw on the same Bindings.Messages2 methods, such as gcq and gcr,
 * which feed both ResourceStrings fields and ControlCatalog entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Reports
{
    /// <summary>
    /// Each field is assigned by a static field initializer, and C# runs these initializers once,
    /// in the order they appear, before any field is first read. If any Bindings.Messages2 call
    /// throws during that pass, the error surfaces as a TypeInitializationException. Every later
    /// access to any field of the class then throws again, so one failing source makes all of the
    /// fields unusable.
    /// </summary>
    public static class ResourceStrings
    {
        /// <summary>
        /// Most fields are a single call to one Bindings.Messages2 method. The few fields that join
        /// two strings are noted where they appear, because they depend on declaration order.
        /// </summary>
        public static readonly string ResourceText001 = Bindings.Messages2.gsk();
        public static readonly string ResourceText002 = Bindings.Messages2.gsl();
        public static readonly string ResourceText003 = Bindings.Messages2.gsm();
        public static readonly string ResourceText004 = Bindings.Messages2.gsn();
        /// <summary>
        /// ResourceText005 is ResourceText004 followed by the gso result, so it depends on
        /// ResourceText004 being declared above it. If the two swapped places, ResourceText004
        /// would still be null when this line runs. String concatenation treats null as empty, so
        /// ResourceText005 would silently hold only the gso part instead of failing.
        /// </summary>
        public static readonly string ResourceText005 = ResourceText004 + Bindings.Messages2.gso();
        public static readonly string ResourceText006 = Bindings.Messages2.gsp();
        public static readonly string ResourceText007 = Bindings.Messages2.gsq();
        public static readonly string ResourceText008 = Bindings.Messages2.gsr();
        public static readonly string ResourceText009 = Bindings.Messages2.gss();

        public static readonly string ResourceText010 = Bindings.Messages2.gst();
        public static readonly string ResourceText011 = Bindings.Messages2.gsu();
        public static readonly string ResourceText012 = Bindings.Messages2.gsv();
        public static readonly string ResourceText013 = Bindings.Messages2.gsw();
        public static readonly string ResourceText014 = Bindings.Messages2.gsx();
        public static readonly string ResourceText015 = Bindings.Messages2.gsy();
        public static readonly string ResourceText016 = Bindings.Messages2.gsz();
        public static readonly string ResourceText017 = Bindings.Messages2.gta();
        /// <summary>
        /// Here ResourceText004 is the suffix, not the prefix, because the gtb result comes first.
        /// The same ordering rule holds: ResourceText004 must stay declared above this field.
        /// </summary>
        public static readonly string ResourceText018 = Bindings.Messages2.gtb() + ResourceText004;
        /// <summary>
        /// ResourceText004 leads again, with the gtc result appended. For example, if
        /// ResourceText004 held "A" and gtc returned "B", this field would hold "AB".
        /// </summary>
        public static readonly string ResourceText019 = ResourceText004 + Bindings.Messages2.gtc();
        public static readonly string ResourceText020 = Bindings.Messages2.gtd();

        public static readonly string ResourceText021 = Bindings.Messages2.gte();
        public static readonly string ResourceText022 = Bindings.Messages2.gtf();
        public static readonly string ResourceText023 = Bindings.Messages2.gtg();
        public static readonly string ResourceText024 = Bindings.Messages2.gth();
        public static readonly string ResourceText025 = Bindings.Messages2.gti();
        public static readonly string ResourceText026 = Bindings.Messages2.gtj();
        public static readonly string ResourceText027 = Bindings.Messages2.gtk();
        public static readonly string ResourceText028 = Bindings.Messages2.gtl();

        public static readonly string ResourceText029 = Bindings.Messages2.gtm();
        public static readonly string ResourceText030 = Bindings.Messages2.gtn();
        public static readonly string ResourceText031 = Bindings.Messages2.gto();

        public static readonly string ResourceText032 = Bindings.Messages2.gtp();
        public static readonly string ResourceText033 = Bindings.Messages2.gtq();
        public static readonly string ResourceText034 = Bindings.Messages2.gtr();

        public static readonly string ResourceText035 = Bindings.Messages2.gts();
        public static readonly string ResourceText036 = Bindings.Messages2.gtt();
        /// <summary>
        /// ResourceText036 and ResourceText037 both take the gtt result. Each field makes its own
        /// call, so pointing one of them at another source leaves the other unchanged.
        /// </summary>
        public static readonly string ResourceText037 = Bindings.Messages2.gtt();
        public static readonly string ResourceText038 = Bindings.Messages2.gtu();
        public static readonly string ResourceText039 = Bindings.Messages2.gtv();

        public static readonly string ResourceText040 = Bindings.Messages2.gtw();
        /// <summary>
        /// gtx feeds six fields: ResourceText041, 042, 044, 046, 059 and 068. Each field calls it
        /// separately, so retargeting one of them does not affect the other five.
        /// </summary>
        public static readonly string ResourceText041 = Bindings.Messages2.gtx();
        public static readonly string ResourceText042 = Bindings.Messages2.gtx();
        public static readonly string ResourceText043 = Bindings.Messages2.gty();
        public static readonly string ResourceText044 = Bindings.Messages2.gtx();
        /// <summary>
        /// ResourceText045 reads gtz, which is the same source ResourceText061 reads further down.
        /// </summary>
        public static readonly string ResourceText045 = Bindings.Messages2.gtz();
        public static readonly string ResourceText046 = Bindings.Messages2.gtx();
        /// <summary>
        /// ResourceText047 reads gua, and ResourceText069 reads it again later.
        /// </summary>
        public static readonly string ResourceText047 = Bindings.Messages2.gua();

        public static readonly string ResourceText048 = Bindings.Messages2.gub();

        public static readonly string ResourceText049 = Bindings.Messages2.guc();
        public static readonly string ResourceText050 = Bindings.Messages2.gud();
        public static readonly string ResourceText051 = Bindings.Messages2.gue();
        public static readonly string ResourceText052 = Bindings.Messages2.guf();
        public static readonly string ResourceText053 = Bindings.Messages2.gug();
        /// <summary>
        /// ResourceText054 reads guh, which ResourceText070 also uses.
        /// </summary>
        public static readonly string ResourceText054 = Bindings.Messages2.guh();
        public static readonly string ResourceText055 = Bindings.Messages2.gui();
        public static readonly string ResourceText056 = Bindings.Messages2.guj();
        public static readonly string ResourceText057 = Bindings.Messages2.guk();

        public static readonly string ResourceText058 = Bindings.Messages2.gul();
        public static readonly string ResourceText059 = Bindings.Messages2.gtx();

        public static readonly string ResourceText060 = Bindings.Messages2.gum();

        public static readonly string ResourceText061 = Bindings.Messages2.gtz();
        public static readonly string ResourceText062 = Bindings.Messages2.gun();
        public static readonly string ResourceText063 = Bindings.Messages2.guo();

        public static readonly string ResourceText064 = Bindings.Messages2.gup();
        /// <summary>
        /// ResourceText064 and ResourceText065 read the same gup source, one after the other.
        /// </summary>
        public static readonly string ResourceText065 = Bindings.Messages2.gup();

        public static readonly string ResourceText066 = Bindings.Messages2.guq();

        public static readonly string ResourceText067 = Bindings.Messages2.gur();
        public static readonly string ResourceText068 = Bindings.Messages2.gtx();

        public static readonly string ResourceText069 = Bindings.Messages2.gua();
        public static readonly string ResourceText070 = Bindings.Messages2.guh();
        public static readonly string ResourceText071 = Bindings.Messages2.gus();
        public static readonly string ResourceText072 = Bindings.Messages2.gut();

        public static readonly string ResourceText073 = Bindings.Messages2.guu();
        public static readonly string ResourceText074 = Bindings.Messages2.guv();
        public static readonly string ResourceText075 = Bindings.Messages2.guw();
        public static readonly string ResourceText076 = Bindings.Messages2.gux();

        public static readonly string ResourceText077 = Bindings.Messages2.guy();

        public static readonly string ResourceText078 = Bindings.Messages2.guz();
        public static readonly string ResourceText079 = Bindings.Messages2.gva();
        public static readonly string ResourceText080 = Bindings.Messages2.gvb();
        public static readonly string ResourceText081 = Bindings.Messages2.gvc();
        public static readonly string ResourceText082 = Bindings.Messages2.gvd();
        public static readonly string ResourceText083 = Bindings.Messages2.gve();
        public static readonly string ResourceText084 = Bindings.Messages2.fpr();
        /// <summary>
        /// This is another joined field: the gvf result is appended after ResourceText004.
        /// ResourceText004 must stay declared earlier in the class for the prefix to be present
        /// rather than silently empty.
        /// </summary>
        public static readonly string ResourceText085 = ResourceText004 + Bindings.Messages2.gvf();
        public static readonly string ResourceText086 = Bindings.Messages2.hbm();
        public static readonly string ResourceText087 = Bindings.Messages2.gvg();
        public static readonly string ResourceText088 = Bindings.Messages2.gvh();

        public static readonly string ResourceText089 = Bindings.Messages2.gvi();

        public static readonly string ResourceText090 = Bindings.Messages2.gvj();
        public static readonly string ResourceText091 = Bindings.Messages2.gvk();
        public static readonly string ResourceText092 = Bindings.Messages2.gvl();
        public static readonly string ResourceText093 = Bindings.Messages2.gvm();
        public static readonly string ResourceText094 = Bindings.Messages2.gvn();
        public static readonly string ResourceText095 = Bindings.Messages2.gvo();

        public static readonly string ResourceText096 = Bindings.Messages2.gvp();
        public static readonly string ResourceText097 = Bindings.Messages2.gvq();
        public static readonly string ResourceText098 = Bindings.Messages2.gvr();
        public static readonly string ResourceText099 = Bindings.Messages2.gvs();
        /// <summary>
        /// gcq also supplies the third argument of the SettingValue24 entry in ControlCatalog.
        /// Likewise, gcr, which ResourceText102 reads just below, supplies SettingValue25 there.
        /// Each class makes its own calls to these methods.
        /// </summary>
        public static readonly string ResourceText100 = Bindings.Messages2.gcq();

        public static readonly string ResourceText101 = Bindings.Messages2.gvt();
        public static readonly string ResourceText102 = Bindings.Messages2.gcr();
        public static readonly string ResourceText103 = Bindings.Messages2.gvu();
        public static readonly string ResourceText104 = Bindings.Messages2.gcs();

        public static readonly string ResourceText105 = Bindings.Messages2.gvv();
        public static readonly string ResourceText106 = Bindings.Messages2.fnm();
        public static readonly string ResourceText107 = Bindings.Messages2.gvw();
        public static readonly string ResourceText108 = Bindings.Messages2.gvx();
        public static readonly string ResourceText109 = Bindings.Messages2.gvy();
        public static readonly string ResourceText110 = Bindings.Messages2.gvz();
    }

    /// <summary>
    /// Maps one key, App.Config.ToolbarLabels.ToolbarLabel, to a single MenuItemList built from one
    /// flat array of MenuItemInfo values. The collection initializer calls Add for each pair, so a
    /// second pair with an equal key would throw ArgumentException during type initialization.
    /// Looking up any other key through the indexer throws KeyNotFoundException, whereas
    /// TryGetValue returns false. LocalizedText33 appears twice, both times with the bool set. gru
    /// is passed for two entries that carry different status codes, Code14 and Code17.
    /// </summary>
    internal static class MenuCatalog
    {
        /// <summary>
        /// Each MenuItemInfo takes a LocalizedStrings text, a uint of 0, 1 or 2, a bool and a
        /// Bindings.Messages2 string, and optionally a StatusCode and a Keys value. Entries whose
        /// bool is true pass an empty string and no status code. The array keeps a fixed order:
        /// every 0u entry is followed by a 1u entry, and 2u entries appear only right after 1u or
        /// other 2u entries. Shortcuts combine Keys flags with bitwise OR, giving Ctrl+N, Ctrl+O,
        /// Ctrl+S and Alt+F4, and F1 is used on its own.
        /// </summary>
        public static IReadOnlyDictionary<string, App.Menus.MenuItemList> MenuItemsByName = new Dictionary<string, App.Menus.MenuItemList>
        {
            {
                App.Config.ToolbarLabels.ToolbarLabel,
                new App.Menus.MenuItemList(new App.Menus.MenuItemInfo[] {
                                new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText01, 0u, false, Bindings.Messages2.gqw()),
                                new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText02, 1u, false, Bindings.Messages2.gqx(), App.Storage.StatusCode.Code0, System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText03, 1u, false, Bindings.Messages2.gqy(), App.Storage.StatusCode.Code1, System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText04, 1u, false, Bindings.Messages2.gqz(), App.Storage.StatusCode.Code2, System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText05, 1u, false, Bindings.Messages2.gra(), App.Storage.StatusCode.Code3), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText06, 1u, true, ""), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText07, 1u, false, Bindings.Messages2.fum())
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText08, 2u, false, Bindings.Messages2.grb(), App.Storage.StatusCode.Code8), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText09, 2u, false, Bindings.Messages2.grc(), App.Storage.StatusCode.Code9), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText10, 1u, true, "")
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText11, 1u, false, Bindings.Messages2.grd()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText12, 1u, false, Bindings.Messages2.gre(), App.Storage.StatusCode.Code4), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText13, 1u, false, Bindings.Messages2.grf(), App.Storage.StatusCode.Code5), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText14, 1u, false, Bindings.Messages2.grg(), App.Storage.StatusCode.Code6), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText15, 1u, false, Bindings.Messages2.grh(), App.Storage.StatusCode.Code7)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText16, 1u, true, "")
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText17, 1u, false, Bindings.Messages2.gri(), App.Storage.StatusCode.Code10, System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText18, 0u, false, Bindings.Messages2.grj()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText19, 1u, false, Bindings.Messages2.grk()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText20, 2u, false, Bindings.Messages2.grl(), App.Storage.StatusCode.Code31), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText21, 2u, false, Bindings.Messages2.grm(), App.Storage.StatusCode.Code32), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText22, 2u, false, Bindings.Messages2.grn(), App.Storage.StatusCode.Code33), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText23, 2u, false, Bindings.Messages2.gro(), App.Storage.StatusCode.Code34), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText24, 2u, false, Bindings.Messages2.grp(), App.Storage.StatusCode.Code35)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText25, 1u, true, "")
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText26, 1u, false, Bindings.Messages2.grq(), App.Storage.StatusCode.Code11), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText27, 0u, false, Bindings.Messages2.grr()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText28, 1u, false, Bindings.Messages2.grs(), App.Storage.StatusCode.Code12), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText30, 0u, false, Bindings.Messages2.grt()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText31, 1u, false, Bindings.Messages2.gru(), App.Storage.StatusCode.Code14), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText32, 1u, false, Bindings.Messages2.grv(), App.Storage.StatusCode.Code15)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText33, 1u, true, "")
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText34, 1u, false, Bindings.Messages2.grw(), App.Storage.StatusCode.Code16), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText35, 0u, false, Bindings.Messages2.grx()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText38, 1u, false, Bindings.Messages2.gry(), App.Storage.StatusCode.Code21), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText39, 1u, false, Bindings.Messages2.grz(), App.Storage.StatusCode.Code22), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText40, 1u, false, Bindings.Messages2.gsa(), App.Storage.StatusCode.Code23), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText41, 1u, false, Bindings.Messages2.gsb(), App.Storage.StatusCode.Code24), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText42, 1u, false, Bindings.Messages2.gsc(), App.Storage.StatusCode.Code25), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText43, 1u, false, Bindings.Messages2.gsd(), App.Storage.StatusCode.Code26), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText36, 1u, false, Bindings.Messages2.gse(), App.Storage.StatusCode.Code20), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText44, 0u, false, Bindings.Messages2.gsf()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText45, 1u, false, Bindings.Messages2.gru(), App.Storage.StatusCode.Code17)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText33, 1u, true, "")
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText46, 1u, false, Bindings.Messages2.gsg(), App.Storage.StatusCode.Code18), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText47, 0u, false, Bindings.Messages2.gsh()), new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText48, 1u, false, Bindings.Messages2.gsi(), App.Storage.StatusCode.Code29, Keys.F1
)
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText49, 1u, true, "")
                                , new App.Menus.MenuItemInfo(App.Config.LocalizedStrings.LocalizedText50, 1u, false, Bindings.Messages2.gsj(), App.Storage.StatusCode.Code27)
                })
            }
        };
    }

    /// <summary>
    /// Maps a key to a prebuilt EntryList layout. Only one layout exists, and CreateDefaultLayout
    /// creates it while the class initializes. If CreateDefaultLayout throws, every later call to
    /// GetControlLayout throws TypeInitializationException rather than returning a partial layout.
    /// </summary>
    internal static class ControlCatalog
    {
        /// <summary>
        /// Only Editors.ViewerKeys.ViewerKey is registered. Any other name makes the dictionary indexer
        /// throw KeyNotFoundException, and a null name throws ArgumentNullException. Neither case
        /// returns a fallback layout.
        /// </summary>
        public static App.Model.EntryList GetControlLayout(string name)
        {
            // Returns the value stored in Layouts, so repeated calls with the same key get the
            // value built at type initialization. CreateDefaultLayout is not run again for each
            // request.
            return Layouts[name];
        }

        #region "Default Command"

        /// <summary>
        /// Builds the one layout used for ViewerKey as a flat sequence of TreeEntry values. Each
        /// entry gets a SettingNames value, a uint of 0, 1 or 2, and two strings. Only the first
        /// entry passes null as its third argument, and only it receives an owner, a CellReference
        /// built from FieldId.Field1024 and CodeKind.Code90. The method reads no static fields, so
        /// it does not depend on declaration order, even though Layouts, which calls it, is
        /// declared below.
        /// </summary>
        private static App.Model.EntryList CreateDefaultLayout()
        {
            // The fourth argument follows the tree shape. The 1u entries that have 2u entries
            // right after them take ftf: SettingValue02, 04, 15, 20 and 22. The 2u entries and the
            // 1u entries SettingValue24 to 28 and 31 to 33 take ftg. SettingValue29 takes fth, and
            // the second 0u entry, SettingValue30, takes fti. Several third arguments repeat, for
            // example gha for SettingValue02, 16 and 23. Moving an entry means checking this
            // pattern by hand.
            return new App.Model.EntryList(
                new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue01, 0u, null, Bindings.Messages2.fte(), owner: new App.Reports.Grouping.CellReference(App.Configuration.FieldId.Field1024, App.Converters.CodeKind.Code90)),
new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue02, 1u, Bindings.Messages2.gha(), Bindings.Messages2.ftf()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue03, 2u, Bindings.Messages2.gkl(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue04, 1u, Bindings.Messages2.gqt(), Bindings.Messages2.ftf()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue05, 2u, Bindings.Messages2.gjv(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue06, 2u, Bindings.Messages2.gjh(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue07, 2u, Bindings.Messages2.gir(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue08, 2u, Bindings.Messages2.giq(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue09, 2u, Bindings.Messages2.gin(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue10, 2u, Bindings.Messages2.ghx(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue11, 2u, Bindings.Messages2.ghw(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue12, 2u, Bindings.Messages2.ghu(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue13, 2u, Bindings.Messages2.ghq(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue14, 2u, Bindings.Messages2.ghh(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue15, 1u, Bindings.Messages2.gir(), Bindings.Messages2.ftf()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue16, 2u, Bindings.Messages2.gha(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue17, 2u, Bindings.Messages2.gct(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue18, 2u, Bindings.Messages2.gdu(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue19, 2u, Bindings.Messages2.gdq(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue20, 1u, Bindings.Messages2.ghx(), Bindings.Messages2.ftf()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue21, 2u, Bindings.Messages2.gct(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue22, 1u, Bindings.Messages2.gqk(), Bindings.Messages2.ftf()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue23, 2u, Bindings.Messages2.gha(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue24, 1u, Bindings.Messages2.gcq(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue25, 1u, Bindings.Messages2.gcr(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue26, 1u, Bindings.Messages2.gqu(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue27, 1u, Bindings.Messages2.gcd(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue28, 1u, Bindings.Messages2.gbx(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue29, 1u, Bindings.Messages2.gaj(), Bindings.Messages2.fth()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue30, 0u, Bindings.Messages2.gqv(), Bindings.Messages2.fti()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue31, 1u, Bindings.Messages2.fpf(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue32, 1u, Bindings.Messages2.fyn(), Bindings.Messages2.ftg()), new App.Model.TreeEntry(App.Configuration.SettingNames.SettingValue33, 1u, Bindings.Messages2.fwd(), Bindings.Messages2.ftg()));
        }

        #endregion //Default Command

        /// <summary>
        /// The collection initializer runs CreateDefaultLayout once during type initialization and
        /// stores its result under Editors.ViewerKeys.ViewerKey. Because the field is readonly, the
        /// mapping cannot be replaced after initialization. Adding a second layout means adding
        /// another pair here, and a duplicate key would throw ArgumentException while the class
        /// initializes.
        /// </summary>
        private static readonly System.Collections.Generic.IReadOnlyDictionary<string, App.Model.EntryList> Layouts = new System.Collections.Generic.Dictionary<string, App.Model.EntryList> { { Editors.ViewerKeys.ViewerKey, CreateDefaultLayout() } };
    }
}
