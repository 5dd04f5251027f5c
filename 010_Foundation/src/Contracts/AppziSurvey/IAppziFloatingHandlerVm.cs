/*
 * View-model contract exposing a WPF Visibility for the survey button and the command that opens
 * the survey.
 */
using System.Windows;
using System.Windows.Input;

namespace Foundation.Contracts.AppziSurvey
{
    public interface IAppziFloatingHandlerVm
    {
        Visibility AppziSurveyButtonVisibility { get; set; }

        ICommand OpenAppziSurveyCommand { get; set; }
    }
}
