using System.Windows;

namespace AlroLor.MenusAndToolbars.ContextMenu
{
    // This specifies the Size enums that the ContextMenu can use
    public enum Size
    {
        Standard,
        Compact
    }
}
