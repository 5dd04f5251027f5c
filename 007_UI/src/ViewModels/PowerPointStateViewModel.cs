/*
 * A wizard page view model that asks the user to close a running application before setup goes on.
 * The constructor sets fixed texts, a link target, an image resource and the navigation command,
 * and adjusts inherited button settings. Each bindable property raises a change notification only
 * when its value actually changes. The navigation command starts a process from the parameter the
 * view passes in.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using UI.Helper;

namespace UI.ViewModels
{

    /// <summary>
    /// View model for PowerPoint state page when PowerPoint is running during setup.
    /// </summary>
    public class PowerPointStateViewModel : PageViewModel
    {
        #region Properties

        private string powerPointStateTitle;

        private string powerPointStateMessage;

        private string navigationUri;

        private string navigationText;

        /// <summary>
        /// Starts as true, so the link area shows unless something sets it false; setting true
        /// again raises no notification.
        /// </summary>
        private bool isNavigationContentVisible = true;

        private string powerPointStateImagePath;

        /// <summary>
        /// Set once in the constructor; the private setter keeps bound views from replacing it.
        /// </summary>
        public ICommand NavigateCommand { get; private set; }   
        /// <summary>
        /// Tells the wizard, through the shared parent view model, which kind of page this is.
        /// </summary>
        public override WizardType PageType => WizardType.PowerPointState;

        public string PowerPointStateTitle
        {
            get => this.powerPointStateTitle;
            set
            {
                // Uses string equality, so assigning an equal string raises no PropertyChanged and
                // bound views are not refreshed for nothing.
                if (this.powerPointStateTitle != value)
                {
                    this.powerPointStateTitle = value;
                    OnPropertyChanged(nameof(PowerPointStateTitle));
                }
            }
        }

        public string PowerPointStateMessage
        {
            get => this.powerPointStateMessage;
            set
            {
                if (this.powerPointStateMessage != value)
                {
                    this.powerPointStateMessage = value;
                    OnPropertyChanged(nameof(PowerPointStateMessage));
                }
            }
        }

        public string NavigationUri
        {
            get => this.navigationUri;
            set
            {
                if (this.navigationUri != value)
                {
                    this.navigationUri = value;
                    OnPropertyChanged(nameof(NavigationUri));
                }
            }
        }

        public string NavigationText
        {
            get => this.navigationText;
            set
            {
                if (this.navigationText != value)
                {
                    this.navigationText = value;
                    OnPropertyChanged(nameof(NavigationText));
                }
            }
        }

        public bool IsNavigationContentVisible
        {
            get => this.isNavigationContentVisible;
            set
            {
                if (this.isNavigationContentVisible != value)
                {
                    this.isNavigationContentVisible = value;
                    OnPropertyChanged(nameof(IsNavigationContentVisible));
                }
            }
        }

        public string PowerPointStateImagePath
        {
            get => this.powerPointStateImagePath;
            set
            {
                if (this.powerPointStateImagePath != value)
                {
                    this.powerPointStateImagePath = value;
                    // nameof(this.PowerPointStateImagePath) gives the plain property name, just as
                    // the other setters do.
                    OnPropertyChanged(nameof(this.PowerPointStateImagePath));
                }
            }
        }
        #endregion


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentViewModel">Parent view model, the same instance is also shared between all other pages.</param>
        public PowerPointStateViewModel(ApplicationViewModel parentViewModel) : base(parentViewModel)
        {
            // Hides Back and renames the Next button through inherited settings, so the only way
            // forward from this page is Continue.
            this.IsBackButtonVisible = false;
            this.IsCustomCheckPageType = true;
            this.NextButtonText = "Continue";
            this.PowerPointStateTitle = "Close PowerPoint to continue";
            this.PowerPointStateMessage = "Please close all instances of PowerPoint first, and then click 'Continue'.";
            this.NavigationUri = "https://www.productsite.example/fwlink/forward?linkid=5304";
            this.NavigationText = "See how to close it.";
            this.PowerPointStateImagePath = "/UI;component/Resources/Images/Illustration/pp_running.png";
            // NavigateCommand forwards its parameter to NavigateCommandMethod.
            this.NavigateCommand = new RelayCommand(NavigateCommandMethod);
        }

        private void NavigateCommandMethod(object obj)
        {
            // The parameter is turned into a string with Convert.ToString and passed to
            // Process.Start as the thing to launch. Nothing here catches an exception, so a failed
            // start reaches whoever ran the command.
            Process.Start(Convert.ToString(obj));
        }
    }
}
