/*
 * Adapts WinForms toolbar pieces to two interfaces. StatusAdapter forwards each posted message to
 * the toolbar's ShowCategory. ToolStripItemAdapter exposes one ToolStripItem's name, text,
 * visibility, enabled state and check state through IViewState.
 */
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

    /// <summary>
    /// Caption reads the item's Name, while Status and SetStatus work on its displayed Text.
    /// </summary>
    public string Caption() => GetItem().Name;
    public bool IsVisible() => GetItem().Visible;
    public void SetVisible(bool value) => GetItem().Visible = value;
    /// <summary>
    /// Items that are not menu items have no check state, so this reports false for them and
    /// SetChecked leaves them unchanged.
    /// </summary>
    public bool IsChecked() => GetItem() is ToolStripMenuItem menuItem && menuItem.Checked;

    public void SetChecked(bool value)
    {
        if (GetItem() is ToolStripMenuItem menuItem)
            menuItem.Checked = value;
    }

    public string Status() => GetItem().Text;
    public void SetStatus(string value) => GetItem().Text = value;

    public bool IsEnabled() => GetItem().Enabled;
    public void SetEnabled(bool value) => GetItem().Enabled = value;

    public ToolStripItemAdapter(ToolStripItem item) => this.item = item;
}
