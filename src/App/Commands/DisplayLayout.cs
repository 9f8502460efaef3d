namespace App.Commands
{
    /// <summary>
    /// Kind of toolbar item a CommandInfo builds; ToolbarControl has one factory per distinct value.
    /// </summary>
    internal enum DisplayLayout
    {
        Default,
        Compact,
        Inline,
        Plain,
        Split,
        Loose,
        Expanded,
        Standard = Default,
        Stacked = Plain,
        Detailed = Split
    }
}
