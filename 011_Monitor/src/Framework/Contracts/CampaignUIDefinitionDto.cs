/*
 * Holds what a campaign shows: two text lines, an image address and an action address.
 */
using System;

namespace Monitor.Framework.Contracts
{
    internal class CampaignUIDefinitionDto 
    {
        public string H1Text { get; set; }
        public string H2Text { get; set; }
        public Uri ImageUri { get; set; }
        public Uri ActionUri { get; set; }
    }
}
