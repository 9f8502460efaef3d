namespace Constants2
{
    /// <summary>
    /// CodeN is N.
    /// </summary>
    public enum Command
    {
        /// <summary>
        /// Values are explicit and skip numbers such as 133 and 148, so each must stay fixed.
        /// </summary>
        Code132 = 132,
        Code134 = 134,
        Code140 = 140,
        Code141 = 141,
        Code142 = 142,
        Code143 = 143,
        Code144 = 144,
        Code145 = 145,
        Code146 = 146,
        Code147 = 147,
        Code149 = 149,
        Code150 = 150,
        Code153 = 153,
    }
}
