// Stand-in for the WiX Burn engine API: the enums its callers use.
namespace WixToolset.BootstrapperApplicationApi
{
    public enum LaunchAction { Unknown, Help, Layout, Uninstall, Cache, Install, Modify, Repair, UpdateReplace }

    public enum Display { Unknown, Embedded, None, Passive, Full }

    public enum ResumeType { None, Invalid, Interrupted, Reboot, Suspend, Arp }

    public enum LogLevel { None, Standard, Verbose, Debug, Error }

    public enum RegistrationType { None, InProgress, Full }

    public enum PackageState { Unknown, Obsolete, Absent, Present, Superseded }

    public enum RelationType { None, Detect, Upgrade, Addon, Patch, Dependent, Update }

    public enum RequestState { None, ForceAbsent, Absent, Cache, Present, Mend, Repair }

    public enum ActionState { None, Uninstall, Install, Modify, Mend, Repair, MinorUpgrade }

    public enum ApplyRestart { None, RestartRequired, RestartInitiated }

    public enum BOOTSTRAPPER_SHUTDOWN_ACTION { None, Restart, ReloadBootstrapper }

    public enum UpdateHashType { None, Sha512 }
}
