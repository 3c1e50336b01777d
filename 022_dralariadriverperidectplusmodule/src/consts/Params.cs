/*
 * Setting key names. Each value is its identifier in lower case. The first group holds connection,
 * credential, polling and reset keys. The second holds MAC, version, the detector start and end
 * addresses, the detector interval and a description. The last holds LIP and PIN.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class Params
{
    internal const string IP_ADDRESS = "ip_address";
    internal const string ADDRESS = "address";
    internal const string LOGIN = "login";
    internal const string PASSWORD = "password";
    internal const string RTU_KEY = "rtu_key";
    internal const string POLLING_INTERVAL = "polling_interval";
    internal const string MANUAL_RESET = "manual_reset";

    internal const string MAC = "mac";
    internal const string VERSION = "version";
    internal const string DETECTOR_START_ADDRESS = "detector_start_address";
    internal const string DETECTOR_END_ADDRESS = "detector_end_address";
    internal const string DETECTOR_INTERVAL = "detector_interval";
    internal const string DESCRIPTION = "description";

    internal const string LIP = "lip";
    internal const string PIN = "pin";
}
