/*
 * Three override kinds numbered 0 (Time) to 2 (Resume) by order.
 */
namespace dralaria.driver.selnora.module.api.rest.enums;

public enum OverrideDoorType
{
    Time,

    Schedule,

    Resume
}//OverrideDoorType
