/*
 * Holds lowercase string keys. The values of VALVE_RELAY_ID and VALVE_ENDCAP_ID drop the valve
 * prefix, so they read "relay_id" and "endcap_id".
 */
namespace Notices;

internal static class Params
{
	internal const String INITIAL_STATE   = "initial_state";
	internal const String CFG_JSON        = "cfg_json";
	internal const String RBC_ID          = "rbc_id";
	internal const String CHANNEL_ITF     = "channel_itf";
	internal const String CHANNEL_ETH_IP  = "channel_eth_ip";
	internal const String CHANNEL_ETH_PORT = "channel_eth_port";
	internal const String CHANNEL_ETH_LOCAL_IP = "channel_eth_local_ip";
	internal const String VALVE_RELAY_ID  = "relay_id";
	internal const String VALVE_ENDCAP_ID = "endcap_id";
}
