namespace AlroLor.Common
{
    // This specifies the Layout enums that the basic input controls can use
    // to set their content layout
    public enum Layout
    {
        Plain,
        TextOnly,
        Standard
    }
}
