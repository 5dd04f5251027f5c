using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using AlroLor.BasicInput.ColorSelector;
using AlroLor.Markup;
using AlroLor.Services;

namespace AlroLor.Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            ColorPicker.ThemeColorPreset = new ColorPreset(
                Colors.Black, Colors.White, Color.FromRgb(0x0F, 0x6C, 0xBD), Color.FromRgb(0x6F, 0xBF, 0x50),
                Color.FromRgb(0x44, 0xB0, 0xD2), Color.FromRgb(0xA8, 0x47, 0xB0), Color.FromRgb(0x6E, 0x3F, 0x9F),
                Color.FromRgb(0xA5, 0xA5, 0xA8), Color.FromRgb(0xFF, 0xC0, 0x00), Color.FromRgb(0xC0, 0x00, 0x00), "Example");
        }

        private void ShowDialog_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new ShellDialogBuilder().InitializeDeleteConfirmationDialogWithFlippedButtons(
                "Delete this swimlane?", new List<Inline> { new Run("The swimlane and its tasks will be removed.") });
            dialog.Owner = this;
            var result = dialog.ShowDialog();
            DialogResultText.Text = result == true ? "Deleted." : "Kept.";
        }

        private void DarkTheme_Changed(object sender, RoutedEventArgs e)
        {
            ThemeService.SetTheme(((System.Windows.Controls.Primitives.ToggleButton)sender).IsChecked == true ? Theme.Dark : Theme.Light);
        }
    }
}
