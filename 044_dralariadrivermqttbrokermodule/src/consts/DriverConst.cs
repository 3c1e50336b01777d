/*
 * Brand, model and assembly-name strings shared by the broker driver and its factory.
 */
namespace dralaria.driver.mqtt.broker.module.consts;

internal class DriverConst
{
    public const string BRAND = "MQTT";
    public const string MODEL = "Broker";
    public const string ASM = "dralaria.driver.mqtt.broker";
}
