/*
 * Carries the query values PollingTask sends to the campaigns client: license details, the
 * installation id and a test flag.
 */
using Zenmerio.Contracts;
using System;

namespace Monitor.Framework.Contracts
{
    internal class CampaignQueryParameters
    {
        public LicenseType LicenseType { get; set; }
        public DateTime LicenseExpirationDateUtc { get; set; }
        public string HashedLicenseId { get; set; }
        public Guid ClientAnonymousId { get; set; }
        public bool IsTestingCampaign { get; set; }
    }
}
