/*
 * Value record holding the port, device id and device name read from settings.
 */
namespace dralaria.driver.bacnet_server.module.models
{
    public record struct ServerSettings(int Port, int DeviceId, string DeviceName);
}
