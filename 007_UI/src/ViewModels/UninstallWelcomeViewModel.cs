/*
 * Page holding a repair-or-uninstall choice as two flags, IsRepair and IsUninstall. Title and
 * Subtitle are rewritten from those flags and from the parent's LaunchAction. LoadedCommand resets
 * the flags and sets the text for the launch action. ChangedCommand refreshes the text after the
 * flags change, except when the launch action is Install.
 */
using System.Windows.Input;
using UI.Helper;
using WixToolset.BootstrapperApplicationApi;

namespace UI.ViewModels
{
    public class UninstallWelcomeViewModel : PageViewModel
    {
        /// <summary>
        /// Has a public setter, unlike LoadedCommand, so it can be replaced from outside after
        /// construction.
        /// </summary>
        public ICommand ChangedCommand { get; set; }

        public ICommand LoadedCommand { get; private set; }

        public override WizardType PageType
        {
            get { return WizardType.UninstallWelcome; }
        }

        /// <summary>
        /// Repair starts selected; the setters don't keep the two flags opposite, and only
        /// LoadedCommandMethod sets both together.
        /// </summary>
        private bool isRepair = true;
        public bool IsRepair
        {
            get
            {
                return isRepair;
            }
            set
            {
                if (isRepair != value)
                {
                    isRepair = value;
                    this.OnPropertyChanged("IsRepair");
                }
            }
        }

        private bool isUninstall = false;
        public bool IsUninstall
        {
            get
            {
                return isUninstall;
            }
            set
            {
                if (isUninstall != value)
                {
                    isUninstall = value;
                    this.OnPropertyChanged("IsUninstall");
                }
            }
        }

        /// <summary>
        /// Null until LoadedCommand runs, since the constructor sets no text.
        /// </summary>
        private string title;
        /// <summary>
        /// Title of the wizard page
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                if (title != value)
                {
                    title = value;
                    this.OnPropertyChanged("Title");
                }
            }
        }

        private string subtitle;
        /// <summary>
        /// Subtitle text to display next to the logo in the UI
        /// </summary>
        public string Subtitle
        {
            get
            {
                return subtitle;
            }
            set
            {
                if (subtitle != value)
                {
                    subtitle = value;
                    this.OnPropertyChanged("Subtitle");
                }
            }
        }

        public UninstallWelcomeViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.NextButtonText = "Continue";

            this.LoadedCommand = new RelayCommand(LoadedCommandMethod);
            this.ChangedCommand = new RelayCommand(ChangedCommandMethod);
        }

        private void LoadedCommandMethod(object obj)
        {
            // Resetting first makes every load start with repair selected, whatever was chosen
            // before.
            IsRepair = true;
            IsUninstall = false;

            if (Parent.LaunchAction == LaunchAction.Uninstall)
            {
                IsRepair = false;
                IsUninstall = true;
                Title = "Uninstall Torsavan Timeline";
                Subtitle = "Click 'Continue' to uninstall Torsavan Timeline.";
            }
            else if (Parent.LaunchAction == LaunchAction.Install)
            {
                // An Install launch shows the installed version from the parent's DisplayVersion
                // and leaves both choices open.
                Title = $"Torsavan Timeline {Parent.DisplayVersion} installed";
                Subtitle = "What would you like to do?";
            }
            else
            {
                // Repair and any other action not matched above share the repair text.
                Title = "Repair Torsavan Timeline";
                Subtitle = "Click 'Continue' to repair Torsavan Timeline.";
            }
        }

        private void ChangedCommandMethod(object obj)
        {
            // For an Install launch the "installed" heading stays as it is, whatever is selected.
            if (Parent.LaunchAction != LaunchAction.Install)
            {
                // Uninstall is checked first, so the uninstall text wins if both flags are true;
                // if both are false the text is left unchanged.
                if (IsUninstall)
                {
                    Title = "Uninstall Torsavan Timeline";
                    Subtitle = "Click 'Continue' to uninstall Torsavan Timeline.";
                }
                else if (IsRepair)
                {
                    Title = "Repair Torsavan Timeline";
                    Subtitle = "Click 'Continue' to repair Torsavan Timeline.";
                }
            }
        }
    }
}
