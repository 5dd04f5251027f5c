namespace AlroLor.BasicInput.SegmentedControl
{
    // This specifies the Size enums that the SegmentedControl can use
    public enum Size
    {
        Standard,
        Compact
    }
}
