namespace Model.Themes
{
    /// <summary>
    /// Internal shares Stock's value 1, so both names compare equal.
    /// </summary>
    public enum ThemeCategory
    {
        Custom,
        Stock,
        Internal = Stock,
        CurrentTimeline,
    }
}
