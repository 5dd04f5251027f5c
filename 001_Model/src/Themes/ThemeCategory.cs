namespace Model.Themes
{
    public enum ThemeCategory
    {
        Custom,
        Stock,
        CurrentTimeline,
    }
}
