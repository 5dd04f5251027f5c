/*
 * Fills the error page with a title, a message and an optional link chosen from the parent's
 * Status code. LoadedCommand runs SetData, which resets the image, the link visibility and the
 * trailing text, then sets fields case by case. Some cases split one sentence across ErrorMessage,
 * NavigationText and PostErrorMessage. NavigateCommand starts whatever it receives as its
 * parameter.
 */
namespace UI.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.Windows.Input;
    using UI.Helper;

    /// <summary>Error making ViewModel.</summary>
    public class ErrorPageViewModel : PageViewModel
    {
        /// <summary>
        /// Backing fields for the bindable properties below; the strings stay null until SetData
        /// assigns them.
        /// </summary>
        private string? errorTitle;
        private string? errorMessage;
        private string? navigationUri;
        private string? navigationText;
        private string? postErrorMessage;
        private bool isNavigationContentVisible;

        /// <summary>
        /// Gets LoadedCommand
        /// </summary>
        public ICommand LoadedCommand { get; private set; }

        /// <summary>
        /// Gets NavigateCommand
        /// </summary>
        public ICommand NavigateCommand { get; private set; }

        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.Error;

        /// <summary>Gets or sets the error title</summary>
        public string? ErrorTitle
        {
            get
            {
                return this.errorTitle;
            }

            set
            {
                // Each setter compares before assigning, so writing the current value raises no
                // PropertyChanged; every property in this class follows the same pattern.
                if (this.errorTitle != value)
                {
                    this.errorTitle = value;
                    this.OnPropertyChanged("ErrorTitle");
                }
            }
        }

        /// <summary>Gets or sets the error message</summary>
        public string? ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }

            set
            {
                if (this.errorMessage != value)
                {
                    this.errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                }
            }
        }

        /// <summary>Gets or sets the  url</summary>
        public string? NavigationUri
        {
            get
            {
                return this.navigationUri;
            }

            set
            {
                if (this.navigationUri != value)
                {
                    this.navigationUri = value;
                    this.OnPropertyChanged("NavigationUri");
                }
            }
        }

        /// <summary>Gets or sets the  navigation text</summary>
        public string? NavigationText
        {
            get
            {
                return this.navigationText;
            }

            set
            {
                if (this.navigationText != value)
                {
                    this.navigationText = value;
                    this.OnPropertyChanged("NavigationText");
                }
            }
        }

        /// <summary>Gets or sets the  if Is Navigation Content Visible</summary>
        public bool IsNavigationContentVisible
        {
            get
            {
                return this.isNavigationContentVisible;
            }

            set
            {
                if (this.isNavigationContentVisible != value)
                {
                    this.isNavigationContentVisible = value;
                    this.OnPropertyChanged("IsNavigationContentVisible");
                }
            }
        }

        /// <summary>Gets or sets the post error message</summary>
        public string? PostErrorMessage
        {
            get
            {
                return this.postErrorMessage;
            }

            set
            {
                if (this.postErrorMessage != value)
                {
                    this.postErrorMessage = value;
                    this.OnPropertyChanged("PostErrorMessage");
                }
            }
        }

        /// <summary>
        /// Starts true so the image is shown before SetData runs; only the first status case in
        /// SetData hides it.
        /// </summary>
        private bool isImageVisible = true;

        /// <summary>Gets or sets the  if Is Image Visible</summary>
        public bool IsImageVisible
        {
            get
            {
                return this.isImageVisible;
            }

            set
            {
                if (this.isImageVisible != value)
                {
                    this.isImageVisible = value;
                    this.OnPropertyChanged("IsImageVisible");
                }
            }
        }

        /// <summary>Initializes a new instance of the ErrorPageViewModel</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public ErrorPageViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.IsCancelButtonVisible = false;
            this.NextButtonText = "Ok";
            // LoadedCommand is the only route to SetData in this class, so the title and message
            // stay unset until it executes.
            this.LoadedCommand = new RelayCommand(this.LoadedCommandMethod);
            this.NavigateCommand = new RelayCommand(this.NavigateCommandMethod);
        }

        /// <summary>
        /// The parameter is ignored; each run recomputes everything from the parent's current
        /// Status.
        /// </summary>
        private void LoadedCommandMethod(object obj)
        {
            this.SetData();
        }

        private void NavigateCommandMethod(object obj)
        {
            // Whatever the command parameter holds is converted to text and passed to
            // Process.Start as the target to open.
            Process.Start(Convert.ToString(obj));
        }

        private void SetData()
        {
            try
            {
                // Shared display state is reset first because the page can be loaded again under a
                // different status, and an earlier case's image, link visibility or trailing text
                // would otherwise carry over. NavigationUri and NavigationText are not cleared, so
                // hiding the link content is their only reset.
                this.IsImageVisible = true;
                this.IsNavigationContentVisible = false;
                this.PostErrorMessage = string.Empty;
                // Status is cast to uint so the case labels can be written as unsigned numbers.
                // For a signed 32-bit status, a negative value such as -2147023294 becomes
                // 2147944002 by adding 2^32.
                switch ((uint)this.Parent.Status)
                {
                    case 2147944002:
                        this.IsImageVisible = false;
                        this.ErrorTitle = "The process was cancelled";
                        this.ErrorMessage = "We’ve made no changes to your computer.";
                        break;

                    // Stacked labels let several codes share one message. The same title text also
                    // appears under other codes with different messages.
                    case 2147954407:
                    case 2147954430:
                    case 2148270085:
                        this.ErrorTitle = "Lost internet connection";
                        this.ErrorMessage = "We need internet access to download files required for the installation. Please connect to the internet and then run this setup again.";
                        break;

                    case 2147954429:
                        this.ErrorTitle = "Couldn’t download required files";
                        this.ErrorMessage = "It seems you don’t have permission to download the files needed for installing Torsavan Timeline. Contact your system administrator for help.";
                        break;

                    case 3010:
                        this.ErrorTitle = "Please restart your computer";
                        this.ErrorMessage = "You have a reboot pending from a previous installation. Please restart your computer before installing Torsavan Timeline.";
                        break;

                    case 15622:
                        this.ErrorTitle = "Newer version already installed";
                        this.ErrorMessage = "You have a newer version of Torsavan Timeline than the one you're trying to install. To install the older version, remove the current one and then run this setup again.";
                        break;

                    case 2147942512:
                        this.ErrorTitle = "Not enough disk space";
                        this.ErrorMessage = "To install Torsavan Timeline, please free up some space on your device.";
                        break;

                    // This case, the WebView2 case and the default are the only ones that turn
                    // IsNavigationContentVisible on; every other case keeps the false set by the
                    // reset.
                    case 2147942405:
                        this.ErrorTitle = "Oops, something went wrong";
                        this.ErrorMessage = "This update cannot be installed because administrator access is required on this device.\n\nPlease contact your system administrator to complete the update.";
                        this.NavigationUri = "https://www.setup-help.example/fwlink/forward?linkid=5608";
                        this.NavigationText = "Learn more about updating Torsavan Timeline";
                        this.IsNavigationContentVisible = true;
                        this.PostErrorMessage = string.Empty;
                        break;

                    case 2147944003:
                        this.ErrorTitle = "Couldn't complete the installation";
                        this.ErrorMessage = "This may be caused by low disk space, insufficient permissions, conflicting software, or corrupted files. Please check your system and try again, or contact us for help.";
                        break;

                    case 2148270088:
                        this.ErrorTitle = "Couldn’t download required files";
                        this.ErrorMessage = "There seems to be an issue with your proxy configuration. Please check your proxy settings.";
                        break;

                    // Here one sentence is split into a lead-in word, link text and a trailing
                    // clause across three properties, with the link shown between them.
                    case 2147747841:
                    case 2147500036:
                        this.ErrorTitle = "Couldn't install WebView2 Runtime";
                        this.ErrorMessage = "Please";
                        this.NavigationUri = "https://www.setup-help.example/fwlink/forward?linkid=5314";
                        this.NavigationText = "install it manually";
                        this.IsNavigationContentVisible = true;
                        this.PostErrorMessage = "and then restart the setup.";
                        break;

                    // Any status not listed above, zero included, lands here with a contact link
                    // and trailing text.
                    default:
                        this.ErrorTitle = "Oops, something went wrong";
                        this.ErrorMessage = "Setup has encountered an unexpected error. Please contact us at";
                        this.NavigationUri = "mailto:support@setup-help.example";
                        this.NavigationText = "support@setup-help.example";
                        this.IsNavigationContentVisible = true;
                        this.PostErrorMessage = "and we'll get this sorted out right away.";
                        break;
                }
            }
            catch (Exception)
            {
                // If any step in the try throws, the page shows the same title, text and link as
                // the WebView2 case, whatever the status was. The image keeps whatever value was
                // set before the throw.
                this.ErrorTitle = "Couldn't install WebView2 Runtime";
                this.ErrorMessage = "Please";
                this.NavigationUri = "https://www.setup-help.example/fwlink/forward?linkid=5314";
                this.NavigationText = "install it manually";
                this.IsNavigationContentVisible = true;
                this.PostErrorMessage = "and then restart the setup.";
            }
        }
    }
}
