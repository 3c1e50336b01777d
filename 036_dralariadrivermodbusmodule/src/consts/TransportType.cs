/*
 * Modbus serial framing modes: ASCII or RTU.
 */
namespace dralaria.driver.modbus.module.consts
{
    public enum TransportType
    {
        Ascii,
        Rtu
    }
}
