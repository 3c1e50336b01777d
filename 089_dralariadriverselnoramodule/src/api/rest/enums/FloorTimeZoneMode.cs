/*
 * Three floor access modes, numbered 0 (Lockdown) to 2 (Unlock).
 */
namespace dralaria.driver.selnora.module.api.rest.enums;

public enum FloorTimeZoneMode
{
    Lockdown,

    Card,

    Unlock
}//FloorTimeZoneMode
