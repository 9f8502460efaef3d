namespace Constants2
{
    public enum Selection
    {
    }
}
