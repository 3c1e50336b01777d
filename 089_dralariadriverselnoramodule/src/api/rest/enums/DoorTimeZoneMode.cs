/*
 * Eight door access modes, numbered 0 (Lockdown) to 7 (DualCard) by declaration order.
 */
namespace dralaria.driver.selnora.module.api.rest.enums;

public enum DoorTimeZoneMode
{
    Lockdown,

    Card,

    PIN,

    CardOrPIN,

    CardAndPIN,

    Unlock,

    UnlockWithFirstCardIn,

    /// <summary>
    /// Dual card
    /// </summary>
    DualCard
}//DoorTimeZoneMode
