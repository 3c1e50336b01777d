/*
 * Null is 0, so an unset Request field reads as Null.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum Request
{
    Null = 0,
    ControllerState = 1
}
