namespace Constants2
{
    /// <summary>
    /// The kind of check-value update RegisterBank.ApplyRegisterUpdate makes.
    /// </summary>
    public enum CheckValueUpdate
    {
        Load,
        Save,
        // MainForm's update on a register change recomputes the check value as a save does.
        Kind1 = Save,
    }
}
