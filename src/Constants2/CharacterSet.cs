namespace Constants2
{
    public enum CharacterSet
    {
        // StatusFlagsConverter shows NUMERIC as no text, and its Transform gives 0 for any text.
        NUMERIC,
        ALPHADIGIT,
        ALPHANUM,
        NUMLET,
    }
}
