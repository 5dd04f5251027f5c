using System.Windows;

namespace AlroLor.StatusAndInfo.Tooltip
{
    // This specifies the Layout enums that the ToolTip can use 
    // to set the ToolTip's content layout
    public enum Layout
    {
        TextOnly,
        IconOnly,
        Both
    }
}
