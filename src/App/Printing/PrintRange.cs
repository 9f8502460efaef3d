namespace App.Printing
{
    /// <summary>
    /// Zoom mode of the print preview; PrintRangeFactors gives the factor of each mode but Auto.
    /// </summary>
    public enum PrintRange
    {
        Auto,
        Zoom500,
        Zoom250,
        Zoom150,
        Zoom100,
        Zoom75,
        Custom,
        Zoom25,
        Reverse,
    }
}
