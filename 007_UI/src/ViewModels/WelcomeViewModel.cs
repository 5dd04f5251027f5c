/*
 * Welcome page at step index 0 that hides Back and raises ShowLicensePageEvent when
 * CheckLicenseCommand runs.
 */
using System.Windows.Input;
using UI.Helper;

namespace UI.ViewModels
{
    public class WelcomeViewModel : PageViewModel
    {
        public delegate void ShowCustomPage(WizardType pageType);
        public event ShowCustomPage ShowLicensePageEvent;

        public ICommand CheckLicenseCommand { get; private set; }

        public override WizardType PageType
        {
            get { return WizardType.Welcome; }
        }

        public WelcomeViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.NextButtonText = "Install";
            CurrentIndex = 0;

            this.CheckLicenseCommand = new RelayCommand(CheckLicenseCommandMethod);
        }

        private void CheckLicenseCommandMethod(object obj)
        {
            // The event carries the page type to show; with no subscriber, ?.Invoke makes the
            // command do nothing.
            ShowLicensePageEvent?.Invoke(Helper.WizardType.LicenseInfo);
        }
    }
}
