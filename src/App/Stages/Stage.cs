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
        pvcrpvcr = Percent60,
        wkLgBwkLgB = Percent60,
        chLyjchLyj = Percent80,
        sKE51sKE51 = Percent80,
        vbDIWvbDIW = Percent100,
        IvvJdIvvJd = Percent100,
        ETJSAETJSA = Percent120,
        cBTyxcBTyx = Percent120,
        pWcrepWcre = Percent150
    }
}
