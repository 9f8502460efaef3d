namespace Constants2
{
    public enum Vj5S0
    {
    }
}
