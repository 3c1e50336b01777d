/*
 * Keys under which the driver reads its connection parameters.
 */
namespace dralaria.driver.diss.module.consts;

internal static class DriverProperties
{
    /// <summary>
    /// Every key except PASSWORD carries the "param_" prefix.
    /// </summary>
    internal const string
        IP_ADDRESS = "param_ip_address",
        PORT = "param_port",
        LOGIN = "param_login",
        PASSWORD = "password",
        DB_NAME = "param_db_name",
        AUTH_LOGIN = "param_auth_login",
        AUTH_PASSWORD = "param_auth_password",
        ID = "param_id";
}
