/*
 * Tracks manual data entry for a TimelineDocument, and pasting by row count.
 */
using LORBEREL.Common.Dom;

namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IDataEntryAmplitudeTelemetryService
{
    void TrackEventDataEntryManually(TimelineDocument document);
    void TrackEventDataPasted(int rowCount);
}
