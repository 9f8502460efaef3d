namespace Messages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using App.Configuration;
    using App.Reports;
    using Bindings;

    /// <summary>
    /// Guide pages of the parameters. Every field that a sheet cell reads has one page, named by
    /// the field's number, which HelpTopicLauncher hands to the lookup window.
    /// </summary>
    internal static class MessageTables
    {
        public static readonly IReadOnlyDictionary<FieldId, string> CodeMessages = ReportLayouts.GetAllSheets()
            .SelectMany(sheet => sheet.Value.GetRules().GetGroups())
            .SelectMany(group => group.Rows)
            .SelectMany(row => row.Cells)
            .Select(style => style.GetSource())
            .Where(id => id.HasValue)
            .Select(id => id.Value)
            .Distinct()
            .ToDictionary(id => id, id => string.Format(CultureInfo.InvariantCulture, Messages2.TopicFileFormat(), (int)id));
    }
}
