/*
 * Asynchronously reports the admin-disabled state as a client id plus flag.
 */
using System.Threading.Tasks;

namespace Zenmerio.Contracts.CampaignMonitoring
{
	public interface IReportZenmerioIsDisabledByAdminRestClient
	{
		Task ReportAsync(ZenmerioIsDisabledByAdminDto dto);
	}
}
