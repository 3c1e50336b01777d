/*
 * Lists passage directions; None is zero, so unset values read as None.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.enums
{
    public enum BrivimexDirection
    {
        None,
        Direction0,
        Direction1
    }
}
