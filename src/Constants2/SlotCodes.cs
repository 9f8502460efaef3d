namespace Constants2
{
    /// <summary>
    /// The schedule codes. BuildSchedule skips values 29 to 59 modulo 1000 in each pass, so the
    /// codes are multiples of 1000; its comment counts four of them.
    /// </summary>
    public enum SlotCodes
    {
        Code1000 = 1000,
        Code2000 = 2000,
        Code3000 = 3000,
        Code4000 = 4000,
    }
}
