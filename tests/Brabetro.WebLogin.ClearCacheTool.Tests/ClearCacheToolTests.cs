using System.IO;
using TestSupport;
using Xunit;

namespace Brabetro.WebLogin.ClearCacheTool.Tests
{
    public class ClearCacheToolTests
    {
        private static string Exe => ProgramRunner.OutputPath("Brabetro.WebLogin.ClearCacheTool.exe");

        [Fact]
        public void Removes_the_cache_file_and_the_msal_folder()
        {
            var home = ProgramRunner.NewHome();
            var cacheDir = Path.Combine(home, ".config", "Torsavan Timeline");
            Directory.CreateDirectory(cacheDir);
            File.WriteAllText(Path.Combine(cacheDir, "BrabetroAddinMsalCache.txt"), "token");
            Directory.CreateDirectory(Path.Combine(home, ".msal", "sub"));

            var (exit, output, _) = ProgramRunner.Run(Exe, "", home);

            Assert.Equal(0, exit);
            Assert.False(File.Exists(Path.Combine(cacheDir, "BrabetroAddinMsalCache.txt")));
            Assert.False(Directory.Exists(Path.Combine(home, ".msal")));
            Assert.Contains("Cache file has been cleared.", output);
            Assert.Contains(".msal has been cleared.", output);
        }

        [Fact]
        public void Says_so_when_there_is_nothing_to_clear()
        {
            var home = ProgramRunner.NewHome();

            var (exit, output, error) = ProgramRunner.Run(Exe, "OtherCache.txt", home);
            Assert.Equal("", error);

            Assert.Equal(0, exit);
            Assert.Contains("No cache file found.", output);
            Assert.Contains(".msal not found.", output);
        }
    }
}
