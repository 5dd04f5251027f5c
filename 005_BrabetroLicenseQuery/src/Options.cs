/*
 * Command-line options parsed by CommandLineParser; the -R flag adds a hardware Id column.
 */
using CommandLine;

namespace Brabetro.License.Query
{
  public sealed class Options
  {
    [Option(
      'R', 
      "IncludeHardwareId", 
      HelpText = "Include hardware Id in tool output")]
    public bool IncludeHardwareId { get; set; }
  }
}
