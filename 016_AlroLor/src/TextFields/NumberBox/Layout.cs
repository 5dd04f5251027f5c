using System.Windows;

namespace AlroLor.TextFields.NumberBox
{
    // This specifies the Layout enums that the NumberBox can use 
    // to set the NumberBox's content layout
    public enum Layout
    {
        CompactSpinner,
        InlineSpinner
    }
}
