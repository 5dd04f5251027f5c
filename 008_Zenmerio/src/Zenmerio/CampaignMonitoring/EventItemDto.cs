/*
 * One campaign event for one client: campaign and client ids, display texts, image and action
 * links, event type.
 */
using System;
 namespace Zenmerio.CampaignMonitoring
{
	public class EventItemDto
	{
		public Guid CampaignId { get; set; }

		public Guid ClientId { get; set; }

		public string ImageUrl { get; set; }

		public string H1Text { get; set; }

		public string H2Text { get; set; }

		public string ActionUrl { get; set; }

		public EventType Event { get; set; }
    }
}
