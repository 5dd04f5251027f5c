namespace AlroLor.BasicInput.Button
{
    // This specifies the Size enums that the Button and the ToggleButton can use
    public enum Size
    {
        Standard,
        Compact
    }
}
