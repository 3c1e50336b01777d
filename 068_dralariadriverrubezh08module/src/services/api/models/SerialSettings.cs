/*
 * Names a serial port and the baud rate used with it.
 */
namespace dralaria.driver.rubezh_08.module.services.api.models
{
    public readonly record struct SerialSettings(string Port, int BaudRate);
}
