namespace Constants2
{
    /// <summary>
    /// Shade1 to Shade8 are 0 to 7, one below each name's number.
    /// </summary>
    public enum Palette
    {
        Shade1,
        Shade2,
        Shade3,
        Shade4,
        Shade5,
        Shade6,
        Shade7,
        Shade8,
    }
}
