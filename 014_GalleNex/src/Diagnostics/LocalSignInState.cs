using System;
using System.Collections.Generic;
using System.IO;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// Where the desktop add-in keeps its local sign-in state: the MSAL token cache file and folder
    /// (the ones Brabetro.WebLogin.ClearCacheTool clears), the WebView2 user data and the
    /// IdentityService cache. Each lies under a special folder, whose name is the root of its
    /// entries in a backup zip.
    /// </summary>
    internal sealed class SignInStateLocation
    {
        public string Label;
        public Environment.SpecialFolder Root;
        public string RelativePath;
        public string RootPath => Environment.GetFolderPath(Root);
        public string FullPath => Path.Combine(RootPath, RelativePath);
        public bool Exists => File.Exists(FullPath) || Directory.Exists(FullPath);
    }

    internal static class LocalSignInState
    {
        public static IReadOnlyList<SignInStateLocation> Caches { get; } = new[]
        {
            Location("MSAL cache", Environment.SpecialFolder.ApplicationData, "Torsavan Timeline", "BrabetroAddinMsalCache.txt"),
            Location("MSAL cache folder", Environment.SpecialFolder.UserProfile, ".msal"),
            Location("WebView2 user data", Environment.SpecialFolder.LocalApplicationData, "Torsavan Timeline", "WebView2"),
            Location("IdentityService cache", Environment.SpecialFolder.LocalApplicationData, ".IdentityService"),
        };

        /// <summary>The offline licence: reported, never touched by cleanup.</summary>
        public static SignInStateLocation OfflineLicense { get; } =
            Location("Offline license", Environment.SpecialFolder.Personal, "Torsavan Timeline", "Settings", "ABLLicense.json");

        /// <summary>The files of a location, one for a file location.</summary>
        public static IEnumerable<string> Files(SignInStateLocation location)
        {
            var path = location.FullPath;
            return File.Exists(path) ? new[] { path } : Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories);
        }

        private static SignInStateLocation Location(string label, Environment.SpecialFolder root, params string[] parts)
        {
            return new SignInStateLocation { Label = label, Root = root, RelativePath = Path.Combine(parts) };
        }
    }
}
