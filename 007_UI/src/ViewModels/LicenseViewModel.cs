/*
 * License page that loads the license agreement from an RTF manifest resource into a FlowDocument
 * once, in the constructor, and exposes it as a notifying property.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using UI.Helper;

namespace UI.ViewModels
{
    public class LicenseViewModel : PageViewModel
    {
        private FlowDocument _licenseDocument;
        public override WizardType PageType
        {
            get { return WizardType.LicenseInfo; }
        }

        public FlowDocument LicenseDocument
        {
            get => _licenseDocument;
            set
            {
                if (_licenseDocument != value)
                {
                    _licenseDocument = value;
                    OnPropertyChanged(nameof(LicenseDocument));
                }
            }
        }

        public LicenseViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.BackButtonText = "Back";
            this.NextButtonText = "Install";
            CurrentIndex = 0;

            // This is the assembly's manifest resource name, built from the root namespace and
            // folder path, so renaming or moving Eula.rtf changes it.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("UI.Resources.Eula.rtf"))
            {
                var newFlow = new FlowDocument();                

                // A range from the start to the end of the empty document makes Load replace the
                // whole content with the RTF.
                TextRange documentTextRange = new TextRange(newFlow.ContentStart, newFlow.ContentEnd);
                documentTextRange.Load(stream, DataFormats.Rtf);

                // The document is assigned only after loading, so anything reading LicenseDocument
                // gets the filled document.
                this.LicenseDocument = newFlow;               
            }
        }
    }
}
