/*
 * Setting keys under which unit parameters are stored and read, such as connection address,
 * credentials, the object's Beltano id and device network details. GetBeltanoId and GetUnitById
 * both read the UUID key.
 */
namespace dralaria.driver.beltano.module.parametrs
{
    class BeltanoParams
    {
        /// <summary>
        /// Обязательный. IP адрес приложения/устройства
        /// </summary>
        internal const string IP_SERVER = "param_server_address";
        internal const string PORT = "param_port";
        internal const string LOGIN = "param_login";
        internal const string PASSWORD = "param_password";
        /// <summary>
        /// SERVER_PORT has the same value as PORT, so both read and write one setting.
        /// </summary>
        internal const string SERVER_PORT = "param_port";
        internal const string CHECK_CERTIFICATE = "param_check_certificate";
        internal const string SYNC_TIME_ON_START = "param_sync_time_on_start";
        internal const string GATEWAY_URL = "param_gateway_url";

        internal const string URL = "param_url";
        /// <summary>
        /// GetBeltanoId reads this key, and GetUnitById matches units by the same literal
        /// "param_uuid".
        /// </summary>
        internal const string UUID = "param_uuid";
        /// <summary>
        /// Holds the id of the server object this unit belongs to.
        /// </summary>
        internal const string PARENT_SERVER_UUID = "param_parent_server_uuid";
        /// <summary>
        /// Название объекта, которое присваивает ему сервер SP-Beltano
        /// </summary>
        internal const string NAME_FROM_SERVER = "param_name_from_server";

        /// <summary>
        /// The keys from here on describe device details; the firmware version is stored under
        /// "param_version".
        /// </summary>
        internal const string SID = "param_sid";
        internal const string MAC = "param_mac";
        internal const string IP = "param_ip";
        internal const string SUBNET_MASK = "param_subnet_mask";
        internal const string GATEWAY_ADDRESS = "param_gateway_address";
        internal const string FIRMWARE_VERSION = "param_version";
        internal const string BUS_ADDRESS = "param_bus_address";
        internal const string CONTROLLER_HARDWARE_TYPE = "param_controller_hardware_type";
    }
}
