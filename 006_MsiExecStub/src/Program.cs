/*
 * Starts a Windows Installer uninstall for the product whose GUID is given as the only
 * command-line argument, logging each step. Any argument count other than one, or text that is not
 * a GUID, is logged as an error and the program exits without launching anything.
 */
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using MelneRia;

namespace MsiExecStub
{
    //=========================================================================

    static class Program
    {
        /// <summary>
        /// The logger is named after the declaring type, Program.
        /// </summary>
        public static ILog Logger = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //---------------------------------------------------------------------

        [STAThread]
        static void Main(string[] args)
        {
            Utils.ConfigureLoggerFileFullPath("MsiExecStub.log", false);
            Logger.Info("Application started");

            // Sanity check: There should be one argument
            //
            if (args.Length != 1)
            {
                Logger.ErrorFormat("Invalid command line.");
                return;
            }

            var guid = args[0];
            Guid parsedGuid;
            // The original argument text, not parsedGuid, is what reaches the msiexec command
            // line.
            if (!Guid.TryParse(guid, out parsedGuid))
            {
                Logger.ErrorFormat("Invalid command line.");
                return;
            }

            Logger.InfoFormat("Launching msiexec with GUID {0}", guid);
            // The msiexec /x switch requests removal. Process.Start does not wait, so this program
            // can finish while msiexec is still running.
            Process.Start(GetMsiexecFullPath(), "/x " + guid);
            Logger.Info("Msiexec started");
            
            Logger.Info("Application finished");
        }

        //---------------------------------------------------------------------

        static string GetMsiexecFullPath()
        {
            // Resolves msiexec.exe from the Windows system folder rather than from the PATH.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "msiexec.exe");
        }
    }
}
