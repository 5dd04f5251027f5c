/*
 * Payload prioritisation choices relative to the timeband; the zero default is
 * HighPayloadCloseToTimeband.
 */
namespace LORBEREL.Common
{
    public enum PayloadOptions
    {
        HighPayloadCloseToTimeband = 0,
        HighPayloadAwayFromTimeband = 1,
        DoNotPrioritizeBasedOnPayloadSize = 2
    }
}
