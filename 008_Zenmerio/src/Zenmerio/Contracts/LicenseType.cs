/*
 * License tiers, each pinned to an explicit integer from 0 to 8.
 */
namespace Zenmerio.Contracts
{
	public enum LicenseType
	{
		Free = 0,
		Plus = 1,
		Pro = 2,
		Trial14Days = 3,
		TrialOther = 4,
		Pmo = 5,
		Expert = 6,
		Anonymous = 7,
		BiztalkProfessional = 8
	}
}
