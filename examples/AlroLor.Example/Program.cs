/*
 * Starts the AlroLor example: the library's WpfMainApp hosts the control styles and the theme,
 * and runs the example window. Windows only: WPF does not run under Mono.
 */
using System;
using AlroLor;

namespace AlroLor.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var app = new WpfMainApp();
            app.Run(new MainWindow());
        }
    }
}
