using AxxOpcRcw;
using AxxOpcRcw.Misc;

namespace dralaria.driver.opc.da.module.api.interfaces;

/// <summary>
/// The OPC DA calls of one root: the host's servers, reads and writes of an item in its group, and a group's
/// enabling and disabling.
/// </summary>
public interface IOpcDaApi : IDisposable
{
	IList<ServerInfo> GetServers();

	Task<ApiResult<Error>> Write(IGroupDa groupDa, IItemDa itemDa, object value, CancellationToken token);

	Task<ApiResult<ReadResult>> Read(IGroupDa groupDa, IItemDa itemDa, CancellationToken token);

	bool DisableGroup(IGroupDa groupDa);

	bool EnableGroup(IGroupDa groupDa);
}
