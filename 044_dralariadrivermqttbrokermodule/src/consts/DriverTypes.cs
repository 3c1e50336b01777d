/*
 * Service-owner code reported by both the broker driver and its factory.
 */
namespace dralaria.driver.mqtt.broker.module.consts;

internal static class DriverTypes
{
    public const string ROOT = "MQTT_BROKER";
}
