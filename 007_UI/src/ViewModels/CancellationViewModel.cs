/*
 * Backs the cancel-confirmation page. It picks the title and subtitle wording from the action
 * being cancelled, and switches between two button sets. GetEffectiveAction uses the choice made
 * on the uninstall welcome page when the cancel came from there, and otherwise the parent's launch
 * action. UpdateButtonVisibility is called from outside to set the buttons and refresh both texts.
 */
namespace UI.ViewModels
{
    using UI.Helper;
    using WixToolset.BootstrapperApplicationApi;

    /// <summary>Cancellation ViewModel.</summary>
    public class CancellationViewModel : PageViewModel
    {
        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.Cancellation;

        /// <summary>Gets the Title.</summary>
        public string Title
        {
            get
            {
                // Repair and Uninstall get their own wording, and Install or any other action
                // falls to the default; an effective Modify, for example, reads "Cancel
                // installation".
                switch (GetEffectiveAction())
                {
                    case LaunchAction.Repair:
                        return "Cancel repair";
                    case LaunchAction.Uninstall:
                        return "Cancel uninstall process";
                    default:
                        return "Cancel installation";
                }
            }
        }

        /// <summary>Gets the SubTitle.</summary>
        public string SubTitle
        {
            get
            {
                switch (GetEffectiveAction())
                {
                    case LaunchAction.Repair:
                        return "Are you sure you want to cancel repairing Torsavan Timeline?";
                    case LaunchAction.Uninstall:
                        return "Are you sure you want to cancel uninstalling Torsavan Timeline?";
                    default:
                        return "Are you sure you want to cancel installing Torsavan Timeline?";
                }
            }
        }

        /// <summary>Initializes a new instance of the CancellationViewModel</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public CancellationViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            // The page starts with the standard Back and Next buttons labelled No and Yes;
            // UpdateButtonVisibility may later swap these for the CancelInstall_ pair.
            this.IsCancelButtonVisible = false;
            this.IsBackButtonVisible = true;
            this.IsNextButtonVisible = true;
            this.BackButtonText = "No";
            this.NextButtonText = "Yes";
            this.IsCancelInstall_BackButtonVisible = false;
            this.IsCancelInstall_NextButtonVisible = false;
        }

        /// <summary>
        /// Gets the effective LaunchAction based on navigation context.
        /// </summary>
        /// <returns>The effective LaunchAction for the current cancellation context.</returns>
        private LaunchAction GetEffectiveAction()
        {
            // A cancel from the uninstall welcome page takes that page's selection over the
            // parent's launch action. IsUninstall is checked before IsRepair, and if neither is
            // set the code falls through to the launch action.
            if (this.Parent.PageCanceledFrom == WizardType.UninstallWelcome && this.Parent.UninstallWelcomeView != null)
            {
                if (this.Parent.UninstallWelcomeView.IsUninstall)
                {
                    return LaunchAction.Uninstall;
                }
                else if (this.Parent.UninstallWelcomeView.IsRepair)
                {
                    return LaunchAction.Repair;
                }
            }

            return this.Parent.LaunchAction;
        }

        public void UpdateButtonVisibility()
        {
            // An Install cancelled from any page except the uninstall welcome uses the separate
            // CancelInstall_ button pair. A cancel from the uninstall welcome always takes the
            // No/Yes branch, even during Install.
            if (this.Parent.LaunchAction == LaunchAction.Install && this.Parent.PageCanceledFrom != WizardType.UninstallWelcome)
            {
                this.IsBackButtonVisible = false;
                this.IsCancelButtonVisible = false;
                this.IsNextButtonVisible = false;

                this.IsCancelInstall_BackButtonVisible = true;
                this.IsCancelInstall_NextButtonVisible = true;
            }
            else
            {
                // The No/Yes texts are set again on every call, while the Cancel button's
                // visibility is not touched in this branch.
                this.BackButtonText = "No";
                this.NextButtonText = "Yes";

                this.IsBackButtonVisible = true;
                this.IsNextButtonVisible = true;

                this.IsCancelInstall_BackButtonVisible = false;
                this.IsCancelInstall_NextButtonVisible = false;
            }

            // Title and SubTitle are computed getters with no notification of their own, so these
            // raises are what refresh bound text after PageCanceledFrom or the uninstall choice
            // changes.
            this.OnPropertyChanged(nameof(this.Title));
            this.OnPropertyChanged(nameof(this.SubTitle));
        }
    }
}
