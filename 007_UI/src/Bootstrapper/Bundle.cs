/*
 * Plain data holders with public fields that describe a bundle and its packages; they contain no
 * logic.
 */
namespace UI.Bootstrapper
{
    public class Bundle
    {
        public bool PerMachine;
        public string Name;
        public Package[] Packages;
    }

    public class Package
    {
        public string Id;
        public string DisplayName;
        public string Description;
        public string ProductCode;
        public string UpgradeCode;
        public string Version;
    }
}
