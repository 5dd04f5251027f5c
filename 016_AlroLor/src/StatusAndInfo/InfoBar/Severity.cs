namespace AlroLor.StatusAndInfo.InfoBar
{
    // This classifies the different InfoBar severity levels
    public enum Severity
    {
        Informational,
        Success,
        Warning,
        Critical,
        Caution,
        None,
    }
}
