/*
 * Produces the service URLs and keys as one settable DTO.
 */
namespace Monitor.Framework.Contracts
{
	public interface IZenmerioServicesUrlsReader
	{
		ZenmerioServicesUrlsDto Read();
	}
}
