using System.Windows;

namespace AlroLor.StatusAndInfo.Tooltip
{
    // This specifies the style enums that the ToolTip can use
    public enum TooltipStyle
    {
        Default,
        TeachingTipLeftIcon,
        TeachingTipBottomIcon,
        TeachingTipTopIcon,
        CustomToolTip
    }
}
