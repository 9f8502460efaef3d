namespace Constants2
{
    public enum SettingKind
    {
    }
}
