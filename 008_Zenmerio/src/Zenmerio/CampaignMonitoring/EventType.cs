namespace Zenmerio.CampaignMonitoring
{
	public enum EventType
	{
		Downloaded = 0,
		Displayed = 1,
		Discarded = 2,

		// Actioned and Executed share the same value.
		Actioned = 3,
		Executed = 3,

		// Reported when the monitor has downloaded a campaign.
		CampaignDelivered = Downloaded,
	}
}
