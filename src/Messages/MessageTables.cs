namespace Messages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using App.Configuration;
    using App.Reports;
    using Bindings;

    /// <summary>
    /// Guide pages of the parameters, one page per sheet, named by the sheet: every field that a
    /// sheet cell reads has the page of the first sheet that shows it, which HelpTopicLauncher hands
    /// to the lookup window.
    /// </summary>
    internal static class MessageTables
    {
        public static readonly IReadOnlyDictionary<FieldId, string> CodeMessages = ReportLayouts.GetAllSheets()
            .SelectMany(sheet => sheet.Value.GetRules().GetGroups()
                .SelectMany(group => group.Rows)
                .SelectMany(row => row.Cells)
                .Select(style => style.GetSource())
                .Where(id => id.HasValue)
                .Select(id => new KeyValuePair<FieldId, string>(id.Value, sheet.Key)))
            .GroupBy(page => page.Key, page => page.Value)
            .ToDictionary(group => group.Key, group => string.Format(CultureInfo.InvariantCulture, Messages2.TopicFileFormat(), group.First()));
    }
}
