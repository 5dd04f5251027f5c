namespace AlroLor.BasicInput.SegmentedControl
{
    // This specifies the Layout enums that the SegmentedControl and its buttons can use:
    // text only, or an image before the text
    public enum Layout
    {
        TextOnly,
        Standard
    }
}
