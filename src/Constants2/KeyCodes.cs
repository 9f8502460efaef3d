namespace Constants2
{
    /// <summary>
    /// Three codes: FormatKeyLabel picks one of its three suffixes by key % KeyCodes count. A code
    /// is spaced ColumnSet.KeysPerCode from the next, so code + key / 3 never reaches the next one.
    /// </summary>
    public enum KeyCodes
    {
        Code100 = 100,
        Code200 = 200,
        Code300 = 300,
    }
}
