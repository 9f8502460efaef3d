namespace App.Config
{
    /// <summary>
    /// A menu entry that ToolbarStateUpdater finds by name and updates on each refresh.
    /// </summary>
    internal interface IConfigEntry
    {
        string Name { get; }
        bool Checked { set; }
        bool Enabled { set; }
        bool Visible { set; }
        void SetText(string text);
    }
}
