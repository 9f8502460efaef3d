namespace App.Stages
{
    /// <summary>
    /// Zoom preset of the sheet view; ZoomTable gives the percentage of each preset, Current reads the stored zoom.
    /// </summary>
    internal enum Stage
    {
        Percent60,
        Percent80,
        Percent100,
        Percent120,
        Percent150,
        Current,
    }
}
