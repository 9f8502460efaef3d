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
        dPYDodPYDo = Auto,
        JSObJJSObJ = Zoom500,
        GpZiKGpZiK = Zoom250,
        fMjAefMjAe = Zoom150,
        yB0adyB0ad = Zoom100,
        nZfqrnZfqr = Zoom75,
        LLWL8LLWL8 = Zoom25
    }
}
