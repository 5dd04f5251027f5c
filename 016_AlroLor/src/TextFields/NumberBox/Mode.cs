using System.Windows;

namespace AlroLor.TextFields.NumberBox
{
    // This specifies the Mode enums that the NumberBox can use
    public enum Mode
    {
        Default,
        Auto,
    }
}
