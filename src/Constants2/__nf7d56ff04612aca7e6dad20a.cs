namespace Constants2
{
    public enum __nf7d56ff04612aca7e6dad20a
    {
    }
}
