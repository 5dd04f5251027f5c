using log4net;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace PptLauncher
{
    internal class PowerPointInstallation
    {
        public enum State
        {
            Win32PowerPointNotFound,
            PowerPoint2010OrOlderFound,
            Office2007WithSP3Found,
            Office2007WithoutSP3Found,
            Office2007WithUnknownSPFound
        }

        enum PowerPointTypes
        {
            Unknown,
            PPT2016_32,
            PPT2016_64,
            PPT2013_32,
            PPT2013_64,
            PPT2010_32,
            PPT2010_64,
            PPT2007
        }

        private const int InstallStateAbsent = 2;
        private const int InstallStateUnknown = -1;

        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Office 2007 SP versions from http://support.microsoft.com/kb/967642
        private static readonly Dictionary<string, string> Office2007SPVersions = new Dictionary<string, string>()
        {
            { "12.0.4518.1014", "Original" },
            { "12.0.6211.1000", "SP1" },
            { "12.0.6425.1000", "SP2" },
            { "12.0.6600.1000", "SP3" },
        };

        private static readonly Dictionary<string, PowerPointTypes> OfficeComponents =
            new Dictionary<string, PowerPointTypes>()
        {
            { "{E0A76492-0FD5-4EC2-8570-AE1BAA61DC88}", PowerPointTypes.PPT2016_64 },
            { "{9E73CEA4-29D0-4D16-8FB9-5AB17387C960}", PowerPointTypes.PPT2016_32 },
            { "{258D5292-6DDA-4B39-B301-58405FA16638}", PowerPointTypes.PPT2013_32 },
            { "{8C1B8825-A280-4657-A7B8-8172C553A4C4}", PowerPointTypes.PPT2013_64 },
            { "{E72E0D20-0D63-438B-BC71-92AB9F9E8B54}", PowerPointTypes.PPT2010_32 },
            { "{EE8D8E0A-D905-401D-9BC3-0D20156D5E30}", PowerPointTypes.PPT2010_64 },
            { "{0638C49D-BB8B-4CD1-B191-053E8F325736}", PowerPointTypes.PPT2007 }
        };

        private string _pptExePath = string.Empty;
        private PowerPointTypes _powerPointTypes = PowerPointTypes.Unknown;

        public string PowerPointFullPath => _pptExePath;

        public State GetState()
        {
            Capture();

            if (_powerPointTypes == PowerPointTypes.Unknown)
            {
                return State.Win32PowerPointNotFound;
            }
            if (_powerPointTypes == PowerPointTypes.PPT2007)
            {
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(_pptExePath);

                if (!Office2007SPVersions.ContainsKey(fileVersionInfo.FileVersion))
                {
                    return State.Office2007WithUnknownSPFound;
                }

                if (Office2007SPVersions[fileVersionInfo.FileVersion] != "SP3")
                {
                    return State.Office2007WithoutSP3Found;
                }
                else
                {
                    return State.Office2007WithSP3Found;
                }
            }

            return State.PowerPoint2010OrOlderFound;
        }

        private void Capture()
        {
            foreach (var officeComponent in OfficeComponents)
            {
                Logger.Info($"Checking component with GUID {officeComponent.Key}. Flavor: {officeComponent.Value}");
                var pptPath = GetComponentInstallationFolder(officeComponent.Key);
                if (!string.IsNullOrEmpty(pptPath))
                {
                    _pptExePath = pptPath;
                    _powerPointTypes = officeComponent.Value;
                    return;
                }
            }
            
        }

        private static string GetComponentInstallationFolder(string componentGuid)
        {
            uint dwLen = 1024;
            var sbProductPath = new System.Text.StringBuilder((int)dwLen);

            var result = Win32Api.Msi.MsiLocateComponent(componentGuid, sbProductPath, ref dwLen);

            Logger.Info($"MsiLocateComponent returned {result}");

            if (result == InstallStateAbsent || result == InstallStateUnknown)
            {
                Logger.Info("Not installed");
                return string.Empty;
            }

            var strEXEPath = sbProductPath.ToString();

            Logger.Info("Found path:" + strEXEPath);

            return strEXEPath;
        }
    }
}
