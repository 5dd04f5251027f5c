using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UI.Bootstrapper
{
    /// <summary>
    /// The bundle's description that the engine writes beside the application
    /// (BootstrapperApplicationData.xml): its name and its packages' ids and display names. A
    /// missing or unreadable file gives an empty bundle, so Data is never null.
    /// </summary>
    public class BootstrapperBundleData
    {
        public const string DefaultFileName = "BootstrapperApplicationData.xml";

        public BootstrapperBundleData()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName))
        {
        }

        public BootstrapperBundleData(string path)
        {
            Data = new Bundle { Packages = new Package[0] };
            try
            {
                if (!File.Exists(path))
                {
                    return;
                }
                var root = XDocument.Load(path).Root;
                var bundle = root.Elements().FirstOrDefault(e => e.Name.LocalName == "WixBundleProperties");
                Data.Name = (string)bundle?.Attribute("DisplayName");
                Data.PerMachine = string.Equals((string)bundle?.Attribute("PerMachine"), "yes", StringComparison.OrdinalIgnoreCase);
                Data.Packages = root.Elements()
                    .Where(e => e.Name.LocalName == "WixPackageProperties")
                    .Select(e => new Package
                    {
                        Id = (string)e.Attribute("Package"),
                        DisplayName = (string)e.Attribute("DisplayName"),
                        Description = (string)e.Attribute("Description"),
                        ProductCode = (string)e.Attribute("ProductCode"),
                        UpgradeCode = (string)e.Attribute("UpgradeCode"),
                        Version = (string)e.Attribute("Version"),
                    })
                    .ToArray();
            }
            catch (Exception)
            {
                Data = new Bundle { Packages = new Package[0] };
            }
        }

        public Bundle Data { get; }
    }
}
