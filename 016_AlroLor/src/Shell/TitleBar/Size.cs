using System.Windows;

namespace AlroLor.Shell.TitleBar
{
    // This specifies the Size enums that the TitleBar can use
    public enum Size
    {
        Short,
        Tall
    }
}
