/*
 * Exposes the element type and category strings being recorded.
 */
namespace Foundation.Telemetry;

public interface IStylingSessionRecordingService
{
    string ElementType { get; }
    string Category { get; }
}
