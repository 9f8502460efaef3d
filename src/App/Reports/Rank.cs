namespace App.Reports
{
    /// <summary>
    /// Context menu of a sheet: MenuSetCatalog holds one menu for each of Rank1 to Rank5, None has none.
    /// </summary>
    internal enum Rank
    {
        None,
        Rank1,
        Rank2,
        Rank3,
        Rank4,
        Rank5,
        First = Rank1,
        Primary = Rank1,
        All = Rank3,
        Medium = Rank4
    }
}
