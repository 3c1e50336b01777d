/*
 * Internal type identifiers for the root system, device and binary input.
 */
namespace dralaria.driver.bacnet_server.module.consts
{
    internal static class DriverTypes
    {
        internal const string ROOT = "AX_BACNET_SERVER_SYSTEM";
        internal const string DEVICE = "AX_BACNET_SRV_DEVICE";
        internal const string BINARY_INPUT = "AX_BACNET_BINARY_INPUT";
    }
}
