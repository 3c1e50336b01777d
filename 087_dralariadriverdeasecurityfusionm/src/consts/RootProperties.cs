/*
 * String keys for the root object's properties: the map net client name, password and port, a name
 * format, name updating, controllers to create and the polling time; DeviceNumber reuses the
 * "device_number" key of the other property classes.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class RootProperties
{
    public const string DeviceNumber = "device_number";
    public const string DeaMapNetClientName = "dea_map_net_client_name";
    public const string DeaMapNetClientPassword = "dea_map_net_client_password";
    public const string DeaMapNetClientPort = "dea_map_net_client_port";
    public const string CustomNameFormat = "custom_name_format";
    public const string UpdateNames = "update_names";
    public const string ControllersToCreate = "controllers_to_create";
    public const string StatePollingTimeInMiliseconds = "state_polling_time_in_ms";
}
