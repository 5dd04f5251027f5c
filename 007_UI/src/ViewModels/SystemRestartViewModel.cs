/*
 * Wizard page offering a system restart, with the same Progress and ProgressMessage pair as the
 * progress page. The constructor hides Cancel and relabels the base Back and Next buttons, so
 * either choice still goes through the parent's GotoBackPage or GotoNextPage. Running
 * LoadedCommand marks step 2 during installs.
 */
using System.Windows.Input;
using UI.Helper;
using WixToolset.BootstrapperApplicationApi;

namespace UI.ViewModels
{
    public class SystemRestartViewModel : PageViewModel
    {
        public ICommand LoadedCommand { get; private set; }

        public override WizardType PageType
        {
            get { return WizardType.SystemRestart; }
        }

        private int progress;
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

        public SystemRestartViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsCancelButtonVisible = false;
            // These are labels only; what restarting later or now does is left to the parent's
            // page navigation.
            this.BackButtonText = "Restart Later";
            this.NextButtonText = "Restart Now";

            this.LoadedCommand = new RelayCommand(LoadedCommandMethod);
        }

        private void LoadedCommandMethod(object obj)
        {
            // Update the step indicator when an install needs a system restart
            if (Parent.LaunchAction == LaunchAction.Install)
            {
                // Sits between progress (1) and finish (3) on the install indicator.
                CurrentIndex = 2;
            }
        }

    }
}
