using System;
using System.Security.Principal;

namespace UI.Telemetry
{
    /// <summary>
    /// Security facts of this setup run, read once at startup: whether the process has
    /// administrator rights, and what became of the elevation prompt (approved once a package
    /// starts, cancelled when the engine reports the prompt declined). Values are the enum names;
    /// NA until known.
    /// </summary>
    public static class InstallationSecurityContext
    {
        private static readonly object Sync = new object();
        private static ProcessAdminPrivilegesStatusEnum _adminStatus = ProcessAdminPrivilegesStatusEnum.NA;
        private static UACStatusEnum _uacStatus = UACStatusEnum.NA;

        public static bool IsInitialized { get; private set; }

        public static bool HasAnyPackageExecutionStarted { get; private set; }

        public static string UACStatus
        {
            get { lock (Sync) return _uacStatus.ToString(); }
        }

        public static string ProcessHasAdminPrivilegesStatus
        {
            get { lock (Sync) return _adminStatus.ToString(); }
        }

        public static void Initialize()
        {
            lock (Sync)
            {
                if (IsInitialized)
                {
                    return;
                }
                try
                {
                    using (var identity = WindowsIdentity.GetCurrent())
                    {
                        _adminStatus = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator)
                            ? ProcessAdminPrivilegesStatusEnum.Yes
                            : ProcessAdminPrivilegesStatusEnum.No;
                    }
                }
                catch (Exception)
                {
                    _adminStatus = ProcessAdminPrivilegesStatusEnum.NA;
                }
                IsInitialized = true;
            }
        }

        /// <summary>A package only runs once elevation went through, so the prompt counts as approved.</summary>
        public static void TrackFirstPackageExecution()
        {
            lock (Sync)
            {
                if (HasAnyPackageExecutionStarted)
                {
                    return;
                }
                HasAnyPackageExecutionStarted = true;
                _uacStatus = UACStatusEnum.Approve;
            }
        }

        public static void SetUACCancelled()
        {
            lock (Sync) _uacStatus = UACStatusEnum.Cancel;
        }
    }
}
