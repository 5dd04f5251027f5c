using CommandLine;

namespace PptLauncher
{
    public sealed class Options
    {
        [Option('I', "InSetupContext", Required = false, HelpText = "Executed as part of installation", Default = false)]
        public bool InSetupContext { get; set; }
    }
}
