namespace GalleNex.Diagnostics
{
    /// <summary>
    /// A check starts as Running and ends as Ok, Warning or Failed.
    /// </summary>
    public enum CheckStatus
    {
        Running,
        Ok,
        Warning,
        Failed
    }
}
