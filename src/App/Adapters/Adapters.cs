using Resources;
using System.Windows.Forms;

namespace App.Adapters;

class StatusAdapter : IMessageSink
{
    readonly ToolbarControl toolbar;
    ToolbarControl Toolbar => toolbar;
    public StatusAdapter(ToolbarControl toolbar) => this.toolbar = toolbar;
    public void Post(string message) => Toolbar.ShowCategory(message);
}

class ToolStripItemAdapter : IViewState
{
    readonly ToolStripItem item;
    public ToolStripItem GetItem() => item;

    public string Caption() => GetItem().Name;
    /// <summary>
    /// Enabled state is mapped to the item's Visible property.
    /// </summary>
    public bool IsEnabled() => GetItem().Visible;
    public void SetEnabled(bool value) => GetItem().Visible = value;
    public bool IsVisible() => GetItem() is ToolStripMenuItem menuItem && menuItem.Checked;

    /// <summary>
    /// Only menu items have a check mark; other items ignore this call.
    /// </summary>
    public void SetVisible(bool value)
    {
        if (GetItem() is ToolStripMenuItem menuItem)
            menuItem.Checked = value;
    }

    public string Status() => GetItem().Text;
    public void SetStatus(string value) => GetItem().Text = value;

    /// <summary>
    /// Returns Enabled directly, so true means the item is enabled.
    /// </summary>
    public bool IsReadOnly() => GetItem().Enabled;
    public void SetReadOnly(bool value) => GetItem().Enabled = value;

    public ToolStripItemAdapter(ToolStripItem item) => this.item = item;
}
