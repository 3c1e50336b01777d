/*
 * Lists access point kinds; Undefined is zero, so it is the default.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.enums
{
    public enum BrivimexAccessPointType
    {
        Undefined,
        Door,
        Turnstile,
        Gateway
    }
}
