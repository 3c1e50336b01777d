/*
 * Link kinds a connection can use: TCP, UDP or COM.
 */
namespace dralaria.driver.modbus.module.consts
{
    public enum ConnectionType
    {
        Tcp,
        Udp,
        Com
    }
}
