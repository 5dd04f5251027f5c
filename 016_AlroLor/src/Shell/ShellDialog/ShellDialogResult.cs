using System.Windows;

namespace AlroLor.Shell.ShellDialog
{
    // This specifies the result of a shell dialog
    public enum ShellDialogResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        Duplicate,
        Override,
        Close
    }
}
