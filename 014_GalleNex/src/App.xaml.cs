using System.Windows;

namespace GalleNex
{
    /// <summary>
    /// The program's start: App.xaml opens MainWindow through its StartupUri.
    /// </summary>
    public partial class App : Application
    {
    }
}
