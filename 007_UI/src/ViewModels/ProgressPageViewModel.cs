/*
 * Wizard page shown while the bootstrapper is working. It keeps a numeric Progress and a
 * ProgressMessage, a fixed "Please wait" heading and a subtitle picked from the parent's
 * LaunchAction. The constructor hides Back and Next, so Cancel stays from the base defaults.
 * Running LoadedCommand sets the step indicator to 1 during installs.
 */
using System;
using System.Windows.Input;
using UI.Helper;
using WixToolset.BootstrapperApplicationApi;

namespace UI.ViewModels
{
    public class ProgressPageViewModel : PageViewModel
    {
        public ICommand LoadedCommand { get; private set; }

        public override WizardType PageType
        {
            get { return WizardType.Progress; }
        }

        private int progress;
        /// <summary>
        /// Stores whatever integer it is given; there is no clamping to a percentage range here.
        /// </summary>
        public int Progress
        {
            get
            {
                return progress;
            }
            set
            {
                if (progress != value)
                {
                    progress = value;
                    this.OnPropertyChanged("Progress");
                }
            }
        }

        private string progressMessage;
        /// <summary>
        /// Message to display to the user while the progress bar is indeterminate
        /// </summary>
        public string ProgressMessage
        {
            get
            {
                return progressMessage;
            }
            set
            {
                if (progressMessage != value)
                {
                    progressMessage = value;
                    this.OnPropertyChanged("ProgressMessage");
                }
            }
        }

        public string Title
        {
            get { return "Please wait"; }
        }

        public string SubTitle
        {
            get
            {
                // Uninstall and Repair get their own text; every other action, Install included,
                // falls through to the installing message.
                if (Parent.LaunchAction == LaunchAction.Uninstall)
                {
                    return "Torsavan Timeline is uninstalling...";
                }
                else if (Parent.LaunchAction == LaunchAction.Repair)
                {
                    return "Torsavan Timeline is repairing...";
                }
                else
                {
                    return "Torsavan Timeline is installing...";
                }
            }
        }

        public ProgressPageViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.IsNextButtonVisible = false;

            this.LoadedCommand = new RelayCommand(LoadedCommandMethod);
        }

        private void LoadedCommandMethod(object obj)
        {
            // Update the step indicator during an install
            if (Parent.LaunchAction == LaunchAction.Install)
            {
                // Second step of the install indicator, after index 0 on the welcome and license
                // pages.
                CurrentIndex = 1;
            }
        }

    }
}
