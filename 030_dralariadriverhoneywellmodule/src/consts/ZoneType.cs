/*
 * Zone and status categories are numbered 0 to 7, with AlarmZone as the default value.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum ZoneType
{
    AlarmZone = 0,
    FaultedZone = 1,
    TroubleZone = 2,
    BypassedZone = 3,
    SoftZone = 4,
    SystemTrouble = 5,
    Auxiliary = 6,
    RelayStatus = 7
}
