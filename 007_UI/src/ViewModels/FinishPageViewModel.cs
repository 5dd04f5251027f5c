/*
 * Final wizard page whose heading, message and illustration are picked from the parent's
 * LaunchAction. Uninstall and Repair each get their own text and image pack URI, and every other
 * action is handled like an install; Uninstall and install share the "All done!" heading. The
 * constructor hides Back and Cancel and relabels Next as "Done". Running LoadedCommand advances
 * the step indicator only for installs.
 */
using System.Windows.Input;
using UI.Helper;
using WixToolset.BootstrapperApplicationApi;

namespace UI.ViewModels
{
    public class FinishPageViewModel : PageViewModel
    {
        public ICommand LoadedCommand { get; private set; }

        public override WizardType PageType
        {
            get { return WizardType.Finish; }
        }

        public string Title
        {
            get
            {
                if (Parent.LaunchAction == LaunchAction.Uninstall)
                {
                    return "All done!";
                }
                else if (Parent.LaunchAction == LaunchAction.Repair)
                {
                    return "Repair complete";
                }
                else
                {
                    return "All done!";
                }
            }
        }

        public string SubTitle
        {
            get
            {
                if (Parent.LaunchAction == LaunchAction.Uninstall)
                {
                    return "Torsavan Timeline was successfully removed from your computer.";
                }
                else if (Parent.LaunchAction == LaunchAction.Repair)
                {
                    return "You've successfully repaired Torsavan Timeline.";
                }
                else
                {
                    return "Torsavan Timeline was installed. Click 'Done' to open PowerPoint and start making timelines.";
                }
            }
        }

        /// <summary>
        /// Pack URIs into the UI assembly's resources; renaming an image file means changing the
        /// matching string here.
        /// </summary>
        public string IllustrationImage
        {
            get
            {
                if (Parent.LaunchAction == LaunchAction.Uninstall)
                {
                    return "/UI;component/Resources/Images/Illustration/uninstall_done.png";
                }
                else if (Parent.LaunchAction == LaunchAction.Repair)
                {
                    return "/UI;component/Resources/Images/Illustration/repair_done.png";
                }
                else
                {
                    return "/UI;component/Resources/Images/Illustration/install_done.png";
                }
            }
        }

        /// <summary>
        /// The base constructor runs first, so these settings replace its defaults for this page
        /// only.
        /// </summary>
        public FinishPageViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            this.IsCancelButtonVisible = false;
            this.NextButtonText = "Done";

            this.LoadedCommand = new RelayCommand(LoadedCommandMethod);
        }

        private void LoadedCommandMethod(object obj)
        {
            // Update the step indicator when an install has finished
            if (Parent.LaunchAction == LaunchAction.Install)
            {
                // Index 3 follows 0 on the welcome and license pages, 1 on progress and 2 on
                // restart; for other actions this method leaves CurrentIndex as it was.
                CurrentIndex = 3;
            }
        }
    }
}
