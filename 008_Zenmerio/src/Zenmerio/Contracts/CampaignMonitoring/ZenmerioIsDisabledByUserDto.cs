/*
 * Payload for the user-disabled report: a client id and no flag.
 */
using System;
 namespace Zenmerio.Contracts.CampaignMonitoring
{
	public class ZenmerioIsDisabledByUserDto
	{
		public Guid ClientId { get; set; }
    }
}
