/*
 * Shows a warning dialog chosen by DialogType and returns a Windows Forms DialogResult.
 */
using System.Windows.Forms;

namespace Foundation.Contracts.WarningMessages;

public enum DialogType
{
    EnableDependenciesOnBoardingInVe,
    EnableDependenciesOnBoardingInDe
}

public interface IWarningDialogService
{
    DialogResult ShowWarningDialog(DialogType dialogType);
}
