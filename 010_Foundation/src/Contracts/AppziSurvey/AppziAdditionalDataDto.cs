/*
 * Carries license, plan, version, machine and environment details as extra data for a survey;
 * every member is a settable auto-property with no logic of its own.
 */
using System;

namespace Foundation.Contracts.AppziSurvey
{
    public class AppziAdditionalDataDto
    {
        public string EncryptedLicenseId { get; set; }
        public string BrabetroPlan { get; set; }
        public string BrabetroVersion { get; set; }
        public DateTime? LicenseExpirationDate { get; set; }
        public string MachineId { get; set; }
        public string OfficeVersion { get; set; }
        public string WindowsVersion { get; set; }
        public bool IsAdminRights { get; set; }
    }
}
