/*
 * Holds one campaign as read from the active campaigns file or received from the campaigns client.
 */
using Zenmerio.CampaignMonitoring;
using System;

namespace Monitor.Framework.Contracts
{
    internal class CampaignDto
    {
        public Guid Id { get; set; }
        public DateTime EndDateUtc { get; set; }
        public int Priority { get; set; }
        public CampaignUIDefinitionDto UIDefinition { get; set; }
        public int MessageWindowSizePercentage { get; set; }
        public CampaignTrigger Trigger { get; set; }
        public bool IsImmediate => Trigger == CampaignTrigger.Immediate;
        /// <summary>
        /// Always the negation of IsImmediate, so every campaign is exactly one of the two.
        /// </summary>
        public bool IsTriggerable => !IsImmediate;
        public NotificationMethodType NotificationMethod { get; set; }
    }
}
