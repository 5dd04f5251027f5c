namespace Zenmerio.CampaignMonitoring
{
	public enum CampaignTrigger
	{
		None = 0,
		NewTimelineCreated = 1,
		FreeAddNewSwimlane = 2
	}
}
