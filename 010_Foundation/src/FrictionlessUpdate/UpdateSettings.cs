using System;

namespace Foundation.FrictionlessUpdate;

public static class UpdateSettings
{
    public const string LatestUpdateApiUrl = "https://www.vendor-updates.example/api/next/latest-update";

    public const string LatestInstallerUrl =
        "https://www.vendor-updates.example/website/Content/download/install/latest/Setup.exe";

    /// <summary>The latest-update API that ReadUpdateApi reads; the TT_UPDATE_API_URL environment variable points it elsewhere.</summary>
    public static string UpdateApiUrl =>
        Environment.GetEnvironmentVariable("TT_UPDATE_API_URL") ?? "https://www.timeline-vendor.example/api/next/timeline-addin/latest-update";

    /// <summary>The installer that FrictionlessUpdateService downloads; the TT_UPDATE_INSTALLER_URL environment variable points it elsewhere.</summary>
    public static string InstallerUrl =>
        Environment.GetEnvironmentVariable("TT_UPDATE_INSTALLER_URL") ?? "https://www.timeline-vendor.example/website/Content/download/install/latest/MelneRia.exe";
}
