/*
 * Setting keys in two groups. The first covers the server connection (address, port, password,
 * acs_dynamic); the second holds per-device sdk_ values plus a guid.
 */
namespace dralaria.driver.elsys.module.consts;

internal static class Parameters
{
    internal const string SRV_IP = "address";
    internal const string SRV_PORT = "port";
    internal const string SRV_PASS = "password";
    internal const string ACS_DYNAMIC = "acs_dynamic";

    internal const string SDK_ID = "sdk_id";
    internal const string SDK_ADDR = "sdk_addr";
    internal const string SDK_NAME = "sdk_name";
    internal const string SDK_MBNET_TYPE = "sdk_mbnet_type";
    internal const string SDK_MB_TYPE = "sdk_mb_type";
    internal const string SDK_INFO = "sdk_info";
    internal const string GUID = "guid";
}
