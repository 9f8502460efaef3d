namespace Constants2
{
    /// <summary>
    /// Off is 0, the default value; Band1 to Band7 are 1 to 7.
    /// </summary>
    public enum Bands
    {
        Off,
        Band1,
        Band2,
        Band3,
        Band4,
        Band5,
        Band6,
        Band7,
    }
}
