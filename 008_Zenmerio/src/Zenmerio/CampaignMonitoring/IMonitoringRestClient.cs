/*
 * Reports campaign events asynchronously, either one event or a whole batch.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenmerio.CampaignMonitoring
{
	public interface IMonitoringRestClient
	{
		Task ReportAsync(EventItemDto dto);

		Task ReportAsync(IEnumerable<EventItemDto> dtos);
	}
}
