namespace Brabetro.Ipc.Win32
{
    /// <summary>
    /// The window messages the add-in and the monitor send each other. They lie in the WM_APP range
    /// (0x8000-0xBFFF), so they are constants that the window procedure can switch on.
    /// </summary>
    public enum WindowsMessages
    {
        /// <summary>Broadcast after a poll wrote new campaign data.</summary>
        WM_NEWCAMPAIGNDATAAVAILABLE = 0x8001,

        /// <summary>Sent by the add-in; wParam holds the CampaignTrigger.</summary>
        WM_NOTIFY_BRABETRO = 0x8002,

        /// <summary>Sent by the add-in when the licence changed.</summary>
        WM_LICENSE_CHANGED = 0x8003,

        WM_MUST_REQUERY_CAMPAIGNS = 0x8004,

        WM_EXECUTE_CAMPAIGN = 0x8005,

        /// <summary>wParam holds the CampaignTrigger.</summary>
        WM_EXECUTE_TRIGGERABLE_CAMPAIGN = 0x8006,

        /// <summary>Sent by the add-in to end the monitor.</summary>
        WM_SHUTDOWN_INESMONITOR = 0x8007,
    }
}
