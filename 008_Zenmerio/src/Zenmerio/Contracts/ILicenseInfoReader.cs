/*
 * Returns license data wrapped in Option, so absence means no value.
 */
using Optional;

namespace Zenmerio.Contracts
{
	public interface ILicenseInfoReader
	{
		Option<LicenseInfoDto> Read();
	}
}
