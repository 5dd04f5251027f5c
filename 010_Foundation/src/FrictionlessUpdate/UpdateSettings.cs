namespace Foundation.FrictionlessUpdate;

public static class UpdateSettings
{
    public const string LatestUpdateApiUrl = "https://www.vendor-updates.example/api/next/latest-update";

    public const string LatestInstallerUrl =
        "https://www.vendor-updates.example/website/Content/download/install/latest/Setup.exe";
}
