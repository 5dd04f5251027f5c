/*
 * Payload pairing a client id with the admin-disabled boolean Value.
 */
using System;
 namespace Zenmerio.Contracts.CampaignMonitoring
{
	public class ZenmerioIsDisabledByAdminDto
	{
		public Guid ClientId { get; set; }
		public bool Value { get; set; }
    }
}
