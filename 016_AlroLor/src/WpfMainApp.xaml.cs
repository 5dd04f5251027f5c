/*
 * Sets up the WPF application: it turns off the adorner-based TextBox selection rendering through
 * an AppContext switch, points ResourceAssembly at this assembly, loads the application XAML, and
 * then applies the light theme.
 */
using System;
using AlroLor.Services;

namespace AlroLor
{
    /// <summary>
    /// Interaction logic for WpfMainApp.xaml
    /// </summary>
    public partial class WpfMainApp : System.Windows.Application
    {
        public WpfMainApp()
        {
            //https://learn.microsoft.com/en-us/dotnet/desktop/wpf/controls/how-to-disable-the-adorner-on-a-textbox-selection
            AppContext.SetSwitch("Switch.System.Windows.Controls.Text.UseAdornerForTextboxSelectionRendering", false);

            ResourceAssembly = typeof(WpfMainApp).Assembly;

            InitializeComponent();
            ThemeService.SetTheme(Markup.Theme.Light);
        }
    }
}
