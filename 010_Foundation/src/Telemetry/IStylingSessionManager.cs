/*
 * Records styling actions by element type, category and theme state, and receives notices when the
 * pane closes, the pane is switched away and the app closes.
 */
namespace Foundation.Telemetry;

public interface IStylingSessionManager
{
    void RecordAction(string elementType, string category, bool isThemeApplied);

    void NotifyPaneClosed();

    void NotifyPaneSwitchedAway();

    void NotifyAppClosing();
}
