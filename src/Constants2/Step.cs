namespace Constants2
{
    /// <summary>
    /// Unassigned is 0 and LevelN is N, the range of the plain integers of DescriptorTable.BuildCode77.
    /// </summary>
    public enum Step
    {
        Unassigned,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10,
    }
}
