/*
 * Asynchronously reports that a user disabled it, given a client id.
 */
using System.Threading.Tasks;

namespace Zenmerio.Contracts.CampaignMonitoring
{
	public interface IReportZenmerioIsDisabledByUserRestClient
	{
		Task ReportAsync(ZenmerioIsDisabledByUserDto dto);
	}
}
