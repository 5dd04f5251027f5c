namespace AlroLor.Markup
{
    // This names the themes that ThemeService can switch between; each has a ThemeDictionary
    // in Themes/<name>.xaml
    public enum Theme
    {
        Light,
        Dark
    }
}
