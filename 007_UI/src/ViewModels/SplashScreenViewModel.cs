/*
 * Holds the splash screen's version line, formatted once from the string passed to the
 * constructor.
 */
using UI.Helper;

namespace UI.ViewModels
{
    public class SplashScreenViewModel : ObservableObject
    {
        private string productVersionDisplayText;
        public string ProductVersionDisplayText
        {
            get
            {
                return productVersionDisplayText;
            }
            set
            {
                if (productVersionDisplayText != value)
                {
                    productVersionDisplayText = value;
                    OnPropertyChanged(nameof(ProductVersionDisplayText));
                }
            }
        }

        public SplashScreenViewModel(string productVersion)
        {
            // "2.1.0" becomes "Version 2.1.0"; null or "" becomes "Version Not Found".
            this.ProductVersionDisplayText = $"Version {(string.IsNullOrEmpty(productVersion) ? "Not Found" : productVersion)}";
        }
    }
}
