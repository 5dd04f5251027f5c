namespace AlroLor.BasicInput.HyperlinkButton
{
    // This specifies the Size enums that the HyperlinkButton can use
    public enum Size
    {
        Standard,
        Compact
    }
}
