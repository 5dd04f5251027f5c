/*
 * License record: anonymized id, license tier and expiry date in UTC.
 */
namespace Zenmerio.Contracts
{
	using System;

	public class LicenseInfoDto
	{
		public string AnonymizedId { get; set; }

		public LicenseType LicenseType { get; set; }

		public DateTime ExpirationDateUtc { get; set; }
	}
}
