using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.interfaces.units;

namespace dralaria.driver.opc.da.module.api.interfaces;

/// <summary>
/// Reads the configuration to download: the host's servers, and the groups and items below a server's branch.
/// </summary>
public interface IGrubberApi
{
	ApiResult<IReadOnlyCollection<Config>> GetServers();

	ApiResult<IReadOnlyCollection<Config>> GetItems(IServer server, string groupId);
}
