/*
 * Maps each license status value to a human-readable market license label through a fixed
 * read-only table built once when the type initializes.
 */
using System.Collections.Generic;

namespace Foundation.LicenseSystem.Legacy
{
	public static class LicenseMapping
	{
		/// <summary>
		/// Nineteen statuses are listed, and five of them (NotActivated, InvalidLicense, Expired,
		/// Disabled, Old2013Key) share the label Other states, so the mapping cannot be reversed.
		/// Labels do not follow the enum names: PlusLicense maps to Lite (paid) and PmoEdition to
		/// Plus (ProPlus, paid). Using the indexer with a status that is not in the table throws
		/// KeyNotFoundException.
		/// </summary>
		public static readonly IReadOnlyDictionary<BrabetroLicenseStatus, string> MappingBrabetroLicenseStatusToMarketLicenseType = new Dictionary<BrabetroLicenseStatus, string>()
		{
			{ BrabetroLicenseStatus.NotActivated, "Other states" },
			{ BrabetroLicenseStatus.InvalidLicense, "Other states" },
			{ BrabetroLicenseStatus.NoLicense, "Free (no account)" },
			{ BrabetroLicenseStatus.FreeLicense, "Free" },
			{ BrabetroLicenseStatus.PlusLicense, "Lite (paid)" },
			{ BrabetroLicenseStatus.Expired, "Other states" },
			{ BrabetroLicenseStatus.Disabled, "Other states" },
			{ BrabetroLicenseStatus.Old2013Key, "Other states" },
			{ BrabetroLicenseStatus.TrialActivated, "Lite trial" },
			{ BrabetroLicenseStatus.TrialExpired, "Lite trial expired" },
			{ BrabetroLicenseStatus.ProEdition, "Pro" },
			{ BrabetroLicenseStatus.ProEditionTrialActivated, "Pro trial" },
			{ BrabetroLicenseStatus.ProEditionTrialExpired, "Pro trial expired" },
			{ BrabetroLicenseStatus.PmoEdition, "Plus (ProPlus, paid)" },
			{ BrabetroLicenseStatus.PmoEditionTrialActivated, "Plus trial" },
			{ BrabetroLicenseStatus.PmoEditionTrialExpired, "Plus trial expired" },
			{ BrabetroLicenseStatus.ExpertEdition, "Expert" },
			{ BrabetroLicenseStatus.ExpertEditionTrialActivated, "Expert trial" },
			{ BrabetroLicenseStatus.ExpertEditionTrialExpired, "Expert trial expired" }
		};
	}
}
