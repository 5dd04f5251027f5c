/*
 * Backs an error page that hides Back and Cancel and labels Next as Close. It also exposes
 * SupportCommand, which opens a fixed support mail link.
 */
namespace UI.ViewModels
{
    using System.Diagnostics;
    using System.Windows.Input;
    using UI.Helper;

    /// <summary>Error making ViewModel.</summary>
    public class PowerPointErrorViewModel : PageViewModel
    {
        /// <summary>
        /// Gets SupportCommand
        /// </summary>
        public ICommand SupportCommand { get; private set; }

        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.PowerPointError;

        /// <summary>Initializes a new instance of the PowerPointErrorViewModel</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public PowerPointErrorViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.IsCancelButtonVisible = false;
            this.NextButtonText = "Close";
            this.SupportCommand = new RelayCommand(this.SupportCommandMethod);
        }

        private void SupportCommandMethod(object obj)
        {
            // The command parameter is ignored, and the mail link is wrapped in a ProcessStartInfo
            // as the file to start.
            Process.Start(new ProcessStartInfo("mailto:support@setup-help.example"));
        }
    }
}
