using System;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace MelneRia
{
    public static partial class Utils
    {
        /// <summary>Global log4net property a program may set to the product's log folder before calling
        /// ConfigureLoggerFileFullPath; when unset, the folder follows the install scope.</summary>
        private const string LogBaseDirProperty = "BrabetroLogBaseDir";

        /// <summary>The product's log folder: %AppData%\Torsavan Timeline per user, or
        /// %ProgramData%\Torsavan Timeline\Current for a per-machine install.</summary>
        private static string GetLogFolder(bool perMachine)
        {
            return perMachine
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torsavan Timeline", "Current")
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torsavan Timeline");
        }

        /// <summary>Configures log4net so that the calling program's loggers write to fileName in the
        /// product's log folder (the BrabetroLogBaseDir global property if a program set it).</summary>
        public static void ConfigureLoggerFileFullPath(string fileName, bool perMachine)
        {
            var folder = GlobalContext.Properties[LogBaseDirProperty] as string;
            if (string.IsNullOrEmpty(folder))
            {
                folder = GetLogFolder(perMachine);
            }
            Directory.CreateDirectory(folder);

            var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline%exception");
            layout.ActivateOptions();
            var appender = new RollingFileAppender
            {
                File = Path.Combine(folder, fileName),
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 3,
                MaximumFileSize = "5MB",
                StaticLogFileName = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout
            };
            appender.ActivateOptions();

            var repository = LogManager.GetRepository(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
            BasicConfigurator.Configure(repository, appender);
        }
    }
}
