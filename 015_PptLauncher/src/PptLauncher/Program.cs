using System;
using System.Reflection;

using log4net;
using CommandLine;
using System.Security.Principal;
using System.Diagnostics;
using System.Windows.Forms;
using MelneRia;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using TaskScheduler;
using System.Runtime.InteropServices;
using System.Linq;
using System.Management;

namespace PptLauncher
{
    static class Program
    {
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string GeneralErrorMessage = @"Please open PowerPoint and click on the Torsavan Timeline tab to create your timelines.";
        private const string BrabetroMsgBoxTitle = "Timeline Error";

        private static readonly string NoSP3InstalledException = $@"It looks like you have Office 2007 installed but Service Pack 3 was not detected.{Environment.NewLine}Torsavan Timeline requires Office 2007 with Service Pack 3 in order to function properly.{Environment.NewLine}{Environment.NewLine}Would you like to visit the download page for Office 2007 Service Pack 3?";
        private const string Office2007SP3DownloadLink = @"http://www.microsoft.com/download/details.aspx?id=27838";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Utils.ConfigureLoggerFileFullPath("PptLauncher.log", false);
            var options = new Options();
            var result = Parser.Default.ParseArguments<Options>(args);
            result.WithParsed(c => { options.InSetupContext = c.InSetupContext; });
            Logger.Info("Application started.");
            LaunchWpfOptimizer();
            LaunchPowerPoint(options.InSetupContext);
            Logger.Info("Application finished.");
        }

        private static void LaunchWpfOptimizer()
        {
            var fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TorsavanTimelineStartup.exe");

            try
            {
                Logger.InfoFormat("Attempting to launch WPF initializer application from {0}", fullPath);
                Process.Start(fullPath);
                Logger.InfoFormat("WPF initializer launched");
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private static bool LaunchTool(string toolExeName)
        {
            var fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), toolExeName);

            return TryStartProcess(fullPath);
        }

        private static bool TryStartProcess(string fullPath)
        {
            var started = false;
            try
            {
                Logger.Info("Attempting to launch " + fullPath);
                Process.Start(fullPath);
                Logger.Info(fullPath + " launched.");
                started = true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            return started;
        }

        private static void LaunchPowerPoint(bool inSetupContext)
        {
            var powerPointInstallation = new PowerPointInstallation();
            var state = powerPointInstallation.GetState();

            Logger.Info($"System state: {state}");

            var noPowerPointFound = false;

            switch (state)
            {
                case PowerPointInstallation.State.Win32PowerPointNotFound:
                    if (RunningOnWindows10())
                    {
                        noPowerPointFound = !LaunchPowerPointUwpLauncher();
                    }
                    else
                    {
                        noPowerPointFound = true;
                    }
                    break;

                case PowerPointInstallation.State.PowerPoint2010OrOlderFound:
                case PowerPointInstallation.State.Office2007WithSP3Found:
                case PowerPointInstallation.State.Office2007WithUnknownSPFound:
                    noPowerPointFound = !LaunchPowerPoint(powerPointInstallation.PowerPointFullPath, inSetupContext);
                    break;

                case PowerPointInstallation.State.Office2007WithoutSP3Found:
                    ShowOffice2007SP3Error();
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(state));
            }

            if (noPowerPointFound)
            {
                BrabetroMessageBox.InfoMsg(GeneralErrorMessage);
            }
        }

        private static bool RunningOnWindows10()
        {
            try
            {
                Logger.Info("Attempting to call Kernel32.IsWindows10OrGreater");
                var result = Win32Api.Kernel32.IsWindows10OrGreater();
                Logger.Info($"Kernel32.IsWindows10OrGreater returned {result}");
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        private static bool LaunchPowerPointUwpLauncher()
        {
            return LaunchTool("PptUwpLauncher.exe");
        }

        private static bool LaunchPowerPoint(string pptExeFullPath, bool inSetupContext)
        {
            Logger.Info("Attempting to launch PowerPoint (" + pptExeFullPath + ")");
            var launched = false;

            if (inSetupContext && UserIsAdministrator())
            {
                launched = LaunchPowerPointUsingScheduler(pptExeFullPath);
            }
            else
            {
                launched = LaunchPowerPointDirectly(pptExeFullPath);
            }

            Logger.Info("Exiting Program.LaunchPowerPoint");
            return launched;
        }

        private static bool LaunchPowerPointDirectly(string pptExeFullPath)
        {
            try
            {
                Logger.Info("Trying to launch PowerPoint with Process.Start and Standard rights.");
                var process = Process.Start(pptExeFullPath, "/b");
                if (process == null)
                {
                    Logger.Info("Process.Start returned null, existing instance has been reused.");
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        private static void ShowOffice2007SP3Error()
        {
            var result = MessageBox.Show(NoSP3InstalledException,
                BrabetroMsgBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Error);

            if (result == DialogResult.Yes)
            {
                Process.Start(Office2007SP3DownloadLink);
            }

        }

        private static bool LaunchPowerPointUsingScheduler(string pptFullPath)
        {
            Logger.Info("Trying to launch PowerPoint with TaskScheduler...");
            var adminUser = WindowsIdentity.GetCurrent().Name;
            var loggedUsers = GetLoggedInUsers();

            var started = false;

            if (loggedUsers.Any())
            {
                foreach (var nextUser in loggedUsers)
                {
                    Logger.Info("Creating task for user: " + nextUser);
                    started = CreateNewScheduledTaskForUserAndExecute(pptFullPath, nextUser, adminUser);
                }
            }
            else
            {
                Logger.Error("No logged users found (probably WMI error). Cannot start.");
            }

            return started;
        }

        private static bool CreateNewScheduledTaskForUserAndExecute(string pptExePath, string currentUser, string adminUser)
        {
            var started = false;

            try
            {
                TaskScheduler.TaskScheduler taskService = new TaskScheduler.TaskScheduler();
                taskService.Connect(null, null, null, null);

                ITaskDefinition task = taskService.NewTask(0);

                task.RegistrationInfo.Author = adminUser;
                task.RegistrationInfo.Description = "Launches PowerPoint after installing Torsavan Timeline.";

                task.Principal.UserId = currentUser;
                task.Principal.RunLevel = _TASK_RUNLEVEL.TASK_RUNLEVEL_HIGHEST;

                task.Settings.Enabled = true;
                task.Settings.DisallowStartIfOnBatteries = false;
                task.Settings.RunOnlyIfIdle = false;
                task.Settings.StopIfGoingOnBatteries = false;
                task.Settings.WakeToRun = true;
                task.Settings.AllowDemandStart = true;
                task.Settings.StartWhenAvailable = true;
                task.Settings.DeleteExpiredTaskAfter = "PT10S";

                task.Settings.Priority = 4;

                var pptPathOnly = Path.GetDirectoryName(pptExePath);

                IExecAction execAction = (IExecAction)task.Actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);
                execAction.Id = "POWERPNT.EXE";
                execAction.Path = pptExePath;
                execAction.WorkingDirectory = pptPathOnly;
                execAction.Arguments = "/b";

                ITrigger timeTrigger = task.Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_TIME);
                timeTrigger.Enabled = true;

                timeTrigger.StartBoundary = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
                timeTrigger.EndBoundary = DateTime.Now.AddSeconds(30).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);

                ITaskFolder taskFolder = taskService.GetFolder(@"\");

                Guid taskName;
                taskName = Guid.NewGuid();

                Logger.Info("Trying to register ScheduledTask with name: " + taskName);
                var regTask = taskFolder.RegisterTaskDefinition(
                    "BRABETRO-" + taskName,
                    task,
                    (int)_TASK_CREATION.TASK_CREATE_OR_UPDATE,
                    null,
                    null,
                    _TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN,
                    "");

                Logger.Info("Successfully registered task: " + taskName);
                regTask.Run(null);

                Logger.Info("Successfully started task: " + taskName);

                started = true;
            }
            catch (Exception ex)
            {
                Logger.Error("An error occured while scheduling task. Error: ", ex);
            }

            return started;
        }

        private static List<string> GetLoggedInUsers()
        {
            var users = new List<string>();
            try
            {
                ManagementObjectSearcher foundUsers = new ManagementObjectSearcher(
                    new ObjectQuery("SELECT * FROM Win32_Process WHERE Name = 'explorer.exe'")
                );


                foreach (ManagementObject user in foundUsers.Get())
                {
                    string[] userInfo = new string[2];
                    user.InvokeMethod("GetOwner", (object[])userInfo);
                    string username = userInfo[1] + '\\' + userInfo[0];
                    users.Add(username);
                }
            }
            catch(Exception ex)
            {
                Logger.Error("An error occured while finding logged users. Error: " + ex.Message);
            }
            return users.Distinct().ToList();
        }





        public static bool UserIsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent())
                        .IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
                Logger.Info("Cannot detect whether user is admin or not, exception follows", ex);
                return false;
            }
        }
    }
}
