/*
 * Member names keep the hubs' own camelCase spelling, so ToString() on a member gives the event
 * name unchanged.
 */
namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Имена событий, которые хабы рассылают клиентам
/// </summary>
public enum BroadcastEventEnum
{
    broadcastGeoData,
    broadcastEventInfoItems,
    broadcastObjectStateItems,
    broadcastNodesChanged,
    broadcastGeoDataInitial,
    broadcastAnalogValuesInfos,
    broadcastAnalogValuesStates,
    broadcastSystemConnectionState,
    broadcastSegmentConnectionState,
    broadcastReloadFullProject,
}
