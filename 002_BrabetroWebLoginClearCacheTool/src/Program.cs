/*
 * Deletes a cache file under roaming AppData, then a ".msal" folder under the user profile,
 * printing each outcome. Each step catches and prints its own exceptions, so a failed first step
 * does not stop the second.
 */
using System;
using System.IO;

namespace Brabetro.WebLogin.ClearCacheTool
{
    internal class Program
    {
        public static string DefaultCacheFileName { get => "BrabetroAddinMsalCache.txt"; }
        public static string CacheDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torsavan Timeline");
        static void Main(string[] args)
        {
            // The first command-line argument, if any, replaces the default file name, and any
            // further arguments are ignored.
            ClearCache(args.Length > 0 ? args[0] : DefaultCacheFileName);
            ClearMsalCacheFolder();
        }

        public static void ClearCache(string cacheFileName)
        {
            // Path.Combine returns cacheFileName unchanged when it is rooted, so an absolute path
            // argument bypasses CacheDir.
            var filepath = Path.Combine(CacheDir, cacheFileName);
            try
            {
                if (File.Exists( filepath ))
                {
                    File.Delete(filepath);
                    Console.WriteLine("Cache file has been cleared.");
                }
                else
                {
                    Console.WriteLine("No cache file found.");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.ToString());
            }
        }
        private static void ClearMsalCacheFolder()
        {
            var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".msal");
            try
            {
                if (Directory.Exists(dir))
                {
                    // The recursive delete also removes nested files and subfolders, and a locked
                    // file throws into the catch below.
                    Directory.Delete(dir, true);
                    Console.WriteLine($"{dir} has been cleared.");
                }
                else
                {
                    Console.WriteLine($"{dir} not found.");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.ToString());
            }
        }
    }
}
