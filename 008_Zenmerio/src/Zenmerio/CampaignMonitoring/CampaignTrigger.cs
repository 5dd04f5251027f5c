namespace Zenmerio.CampaignMonitoring
{
	public enum CampaignTrigger
	{
		None = 0,
		NewTimelineCreated = 1,
		FreeAddNewSwimlane = 2,

		// A run with no trigger (NoTrigger) shows the campaigns that need none (Immediate).
		NoTrigger = None,
		Immediate = None
	}
}
