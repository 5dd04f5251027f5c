/*
 * Base view model for every installer page, holding button visibility, enabled state, captions,
 * the step index and layout row heights. It also routes the five shared button commands to the
 * parent ApplicationViewModel. Each settable property writes a backing field and calls
 * OnPropertyChanged only when the new value differs. The constructor sets the common defaults, and
 * derived pages change them afterwards in their own constructors. Next runs the
 * OnBeforeNextNavigation hook before asking the parent to move on.
 */
using System.Windows;
using System.Windows.Input;
using UI.Helper;

namespace UI.ViewModels
{
    /// <summary>
    /// Represents an individual page in the installer.  Most functionality is driven by values
    /// set in InstallerApplicationViewModel.
    /// </summary>
    public class PageViewModel : ObservableObject
    {
        /// <summary>
        /// Commands are created once in the constructor and have private setters, so every page
        /// gets the same five; derived pages add their own, such as LoadedCommand, beside them.
        /// </summary>
        public ICommand BackCommand { get; private set; }

        public ICommand NextCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand RetryCommand { get; private set; }

        public ICommand ForceQuitPpCommand { get; private set; }

        /// <summary>
        /// Set by the constructor, and every command handler dereferences it, so each page needs a
        /// parent before any button is pressed.
        /// </summary>
        public ApplicationViewModel Parent { get; set; }

        /// <summary>
        /// Getter-only auto-property with no initializer, so the base returns the default
        /// WizardType value; each page overrides it to identify itself.
        /// </summary>
        public virtual WizardType PageType { get; }

        private bool isBackButtonVisible;
        /// <summary>
        /// Determines if the back button is displayed for this page
        /// </summary>
        public bool IsBackButtonVisible
        {
            get
            {
                return isBackButtonVisible;
            }
            set
            {
                // This same-value guard, repeated in every setter below, makes assigning the
                // current value a no-op with no notification.
                if (isBackButtonVisible != value)
                {
                    isBackButtonVisible = value;
                    this.OnPropertyChanged("IsBackButtonVisible");
                }
            }
        }

        private bool isNextButtonVisible;
        /// <summary>
        /// Determines if the next button is displayed for this page
        /// </summary>
        public bool IsNextButtonVisible
        {
            get
            {
                return isNextButtonVisible;
            }
            set
            {
                if (isNextButtonVisible != value)
                {
                    isNextButtonVisible = value;
                    this.OnPropertyChanged("IsNextButtonVisible");
                }
            }
        }

        /// <summary>
        /// Starts true here, like isForceQuitPpButtonEnable below; the other bool fields start
        /// false, so the constructor's assignments of false to them raise no notification.
        /// </summary>
        private bool isCancelButtonVisible = true;
        /// <summary>
        /// Determines if the cancel button is displayed for this page
        /// </summary>
        public bool IsCancelButtonVisible
        {
            get
            {
                return isCancelButtonVisible;
            }
            set
            {
                if (isCancelButtonVisible != value)
                {
                    isCancelButtonVisible = value;
                    this.OnPropertyChanged("IsCancelButtonVisible");
                }
            }
        }

        private bool isRetryButtonVisible;

        /// <summary>
        /// Determines if the retry button is displayed for this page
        /// </summary>
        public bool IsRetryButtonVisible
        {
            get
            {
                return isRetryButtonVisible;
            }
            set
            {
                if (isRetryButtonVisible != value)
                {
                    isRetryButtonVisible = value;
                    this.OnPropertyChanged("IsRetryButtonVisible");
                }
            }
        }

        /// <summary>
        /// A separate pair of flags for the cancel-install buttons, independent of
        /// IsBackButtonVisible and IsNextButtonVisible; both start false.
        /// </summary>
        private bool isCancelInstall_BackButtonVisible;
        /// <summary>
        /// Determines if the back button for cancel install page is displayed for this page
        /// </summary>
        public bool IsCancelInstall_BackButtonVisible
        {
            get
            {
                return isCancelInstall_BackButtonVisible;
            }
            set
            {
                if (isCancelInstall_BackButtonVisible != value)
                {
                    isCancelInstall_BackButtonVisible = value;
                    this.OnPropertyChanged("IsCancelInstall_BackButtonVisible");
                }
            }
        }

        private bool isCancelInstall_NextButtonVisible;
        /// <summary>
        /// Determines if the next button for cancel install page is displayed for this page
        /// </summary>
        public bool IsCancelInstall_NextButtonVisible
        {
            get
            {
                return isCancelInstall_NextButtonVisible;
            }
            set
            {
                if (isCancelInstall_NextButtonVisible != value)
                {
                    isCancelInstall_NextButtonVisible = value;
                    this.OnPropertyChanged("IsCancelInstall_NextButtonVisible");
                }
            }
        }

        /// <summary>
        /// Visibility and enabled state are kept apart, so a page can show Next while disabling it.
        /// </summary>
        private bool isNextButtonEnable;
        /// <summary>
        /// Determines if the next button is enable for this page
        /// </summary>
        public bool IsNextButtonEnable
        {
            get
            {
                return isNextButtonEnable;
            }
            set
            {
                if (isNextButtonEnable != value)
                {
                    isNextButtonEnable = value;
                    this.OnPropertyChanged("IsNextButtonEnable");
                }
            }
        }

        private bool isProcessVisible;
        /// <summary>
        /// Determines if the ProcessVisual is displayed for this page
        /// </summary>
        public bool IsProcessVisible
        {
            get
            {
                return isProcessVisible;
            }
            set
            {
                if (isProcessVisible != value)
                {
                    isProcessVisible = value;
                    this.OnPropertyChanged("IsProcessVisible");
                }
            }
        }

        /// <summary>
        /// The constructor never sets this, so it starts hidden; its enabled flag starts true, so
        /// once shown it is also enabled unless a page clears that flag.
        /// </summary>
        private bool isForceQuitPpButtonVisible;
        /// <summary>
        /// Determines if the Force Quit PP button is displayed for this page
        /// </summary>
        public bool IsForceQuitPpButtonVisible
        {
            get
            {
                return isForceQuitPpButtonVisible;
            }
            set
            {
                if (isForceQuitPpButtonVisible != value)
                {
                    isForceQuitPpButtonVisible = value;
                    this.OnPropertyChanged("IsForceQuitPpButtonVisible");
                }
            }
        }

        private bool isForceQuitPpButtonEnable = true;
        /// <summary>
        /// Determines if the Force Quit PP button is enable for this page
        /// </summary>
        public bool IsForceQuitPpButtonEnable
        {
            get
            {
                return isForceQuitPpButtonEnable;
            }
            set
            {
                if (isForceQuitPpButtonEnable != value)
                {
                    isForceQuitPpButtonEnable = value;
                    this.OnPropertyChanged("IsForceQuitPpButtonEnable");
                }
            }
        }

        private bool isRedProcessVisible;
        /// <summary>
        /// Determines if the Red ProcessVisual is displayed for this page
        /// </summary>
        public bool IsRedProcessVisible
        {
            get
            {
                return isRedProcessVisible;
            }
            set
            {
                if (isRedProcessVisible != value)
                {
                    isRedProcessVisible = value;
                    this.OnPropertyChanged("IsRedProcessVisible");
                }
            }
        }

        /// <summary>
        /// Plain auto-property: unlike the others it raises no change notification when set.
        /// </summary>
        public bool IsCustomCheckPageType { get; set; }

        private string backButtonText;
        /// <summary>
        /// Custom text for the back button
        /// </summary>
        public string BackButtonText
        {
            get
            {
                return backButtonText;
            }
            set
            {
                if (backButtonText != value)
                {
                    backButtonText = value;
                    this.OnPropertyChanged("BackButtonText");
                }
            }
        }

        private string nextButtonText;
        /// <summary>
        /// Custom text for the next button
        /// </summary>
        public string NextButtonText
        {
            get
            {
                return nextButtonText;
            }
            set
            {
                if (nextButtonText != value)
                {
                    nextButtonText = value;
                    this.OnPropertyChanged("NextButtonText");
                }
            }
        }

        private string forceQuitPpButtonText;
        /// <summary>
        /// Custom text for the Force Quit PP button
        /// </summary>
        public string ForceQuitPpButtonText
        {
            get
            {
                return forceQuitPpButtonText;
            }
            set
            {
                if (forceQuitPpButtonText != value)
                {
                    forceQuitPpButtonText = value;
                    this.OnPropertyChanged("ForceQuitPpButtonText");
                }
            }
        }

        /// <summary>
        /// No field initializer; the constructor gives it "Retry" as its last step.
        /// </summary>
        private string retryButtonText;
        public string RetryButtonText
        {
            get
            {
                return retryButtonText;
            }
            set
            {
                if (retryButtonText != value)
                {
                    retryButtonText = value;
                    this.OnPropertyChanged("RetryButtonText");
                }
            }
        }

        /// <summary>
        /// Stays -1 until a page sets it; the pages here use 0 for welcome and license, 1 for
        /// progress, 2 for restart and 3 for finish, the last three only during an install.
        /// </summary>
        private int currentIndex = -1;
        public int CurrentIndex
        {
            get
            {
                return currentIndex;
            }
            set
            {
                if (currentIndex != value)
                {
                    currentIndex = value;
                    this.OnPropertyChanged("CurrentIndex");
                }
            }
        }

        private string windowTitle;
        public string WindowTitle
        {
            get
            {
                return windowTitle;
            }
            set
            {
                if (windowTitle != value)
                {
                    windowTitle = value;
                    this.OnPropertyChanged("WindowTitle");
                }
            }
        }

        /// <summary>
        /// The flag itself hides nothing in this class; it only stores and notifies, and the row
        /// heights below are set on their own.
        /// </summary>
        private bool isFullScreenPage;
        /// <summary>
        /// Determines if the the page is a Fullscreen Page
        /// </summary>
        /// <remarks>
        /// Fullscreen page: no Navigation Info, no Illustration and no Button visible
        /// </remarks>
        public bool IsFullScreenPage
        {
            get
            {
                return isFullScreenPage;
            }
            set
            {
                if (isFullScreenPage != value)
                {
                    isFullScreenPage = value;
                    this.OnPropertyChanged("IsFullScreenPage");
                }
            }
        }

        /// <summary>
        /// new GridLength(32) is an absolute size in device-independent pixels, not a star or auto
        /// size.
        /// </summary>
        private GridLength navStepsRowHeight;
        /// <summary>
        /// Determines the height of Navigation Info section
        /// </summary>
        public GridLength NavStepsRowHeight
        {
            get
            {
                return navStepsRowHeight;
            }
            set
            {
                if (navStepsRowHeight != value)
                {
                    navStepsRowHeight = value;
                    this.OnPropertyChanged("NavStepsRowHeight");
                }
            }
        }

        private GridLength buttonRowHeight;
        /// <summary>
        /// Determines the height of Button section
        /// </summary>
        public GridLength ButtonRowHeight
        {
            get
            {
                return buttonRowHeight;
            }
            set
            {
                if (buttonRowHeight != value)
                {
                    buttonRowHeight = value;
                    this.OnPropertyChanged("ButtonRowHeight");
                }
            }
        }

        /// <summary>
        /// Runs before the derived constructor body, so a page's constructor can override any
        /// default set here.
        /// </summary>
        public PageViewModel(ApplicationViewModel parentViewModel)
        {
            this.Parent = parentViewModel;
            this.IsBackButtonVisible = true;
            // Visible by default; pages such as progress hide it in their own constructors.
            this.IsNextButtonVisible = true;
            this.IsCancelButtonVisible = true;
            this.IsRetryButtonVisible = false;
            this.IsCustomCheckPageType = false;
            this.IsNextButtonEnable = true;
            this.IsProcessVisible = false;
            this.IsCancelInstall_BackButtonVisible = false;
            this.IsCancelInstall_NextButtonVisible = false;

            // Default captions; derived pages reassign NextButtonText, for example to "Continue",
            // "Done" or "Restart Now", where "Install" doesn't fit.
            this.WindowTitle = "Timeline";
            this.BackButtonText = "Back";
            this.NextButtonText = "Install";
            this.ForceQuitPpButtonText = "Force quit PowerPoint";
            this.IsFullScreenPage = false;

            this.NavStepsRowHeight = new GridLength(32);
            this.ButtonRowHeight = new GridLength(56);

            // Initialize commands
            this.BackCommand = new RelayCommand(BackCommandMethod);
            // The method groups are bound to this instance, so each page's commands call that
            // page's handlers and its own Parent.
            this.NextCommand = new RelayCommand(NextCommandMethod);
            this.CancelCommand = new RelayCommand(CancelCommandMethod);
            this.RetryCommand = new RelayCommand(RetryCommandMethod);
            this.ForceQuitPpCommand = new RelayCommand(ForceQuitPpCommandMethod);

            this.RetryButtonText = "Retry";
        }

        /// <summary>
        /// This method is called when the BackCommand is fired
        /// </summary>
        private void BackCommandMethod(object obj)
        {
            // All five handlers ignore the command parameter; what happens depends only on Parent.
            this.Parent.GotoBackPage();
        }

        private void NextCommandMethod(object obj)
        {
            // The hook runs first so a page can finish its own work before the parent switches
            // pages; the base version does nothing.
            this.OnBeforeNextNavigation();
            this.Parent.GotoNextPage();
        }

        private void CancelCommandMethod(object obj)
        {
            // Cancellation is only requested here; whether and how it happens is decided by the
            // parent.
            this.Parent.RequestCancellation();
        }

        private void RetryCommandMethod(object obj)
        {
            // Retry and force-quit also forward straight to the parent with no checks of their
            // own.
            this.Parent.RetryInternetConnection();
        }

        private void ForceQuitPpCommandMethod(object obj)
        {
            this.Parent.ForceQuitPp();
        }

        /// <summary>
        /// Override point for derived pages; none of the pages in these files overrides it.
        /// </summary>
        protected virtual void OnBeforeNextNavigation()
        {
        }
    }
}
