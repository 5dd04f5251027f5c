/*
 * Declares the command-line switches: the activation key and a flag that makes the run stop before
 * activating.
 */
using CommandLine;

namespace LkUtil
{
    public sealed class Options
    {
        [Option('L', "LicenseKey",
          HelpText = "Activation data")]
        public string LicenseKey { get; set; }

        [Option('F', "SimulateFailure",
          HelpText = "Simulate activation failure to test integration with the add-in")]
        public bool SimulateFailure { get; set; }
    }
}
