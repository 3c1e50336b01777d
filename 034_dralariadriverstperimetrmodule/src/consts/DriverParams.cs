/*
 * Defines the setting keys for transport type, timeout, UDP port, password, serial port, IP
 * address, unit number and loop type, which RootExt passes to Settings.Get.
 */
namespace dralaria.driver.st_perimetr.module.consts
{
    internal class DriverParams
    {
        public const string CONNECTION_TYPE = "transport";

        public const string TIMEOUT = "timeout";

        public const string UDP_PORT = "udp_port";

        public const string PASSWORD = "password";

        public const string SERIAL_PORT = "serial_port";

        public const string IP_ADDRESS = "ip_address";

        public const string NUMBER = "number";

        public const string LOOP_TYPE = "loop_type";
    }
}
