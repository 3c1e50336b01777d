/*
 * Bit flags for door status that combine by OR, so 0x0002 | 0x0008 = 0x000A means the PSU is OK
 * and the door contact is closed.
 */
namespace dralaria.driver.paxton.module.models.enums;

[Flags]
public enum DoorStatusFlags
{
    NoFlagSet = 0x0000, // Все флаги установлены в false
    IntruderAlarm = 0x0001,
    PSUIsOK = 0x0002,
    TamperStatusGood = 0x0004,
    DoorContactClosed = 0x0008,
    AlarmTripped = 0x0010,
    DoorOpen = 0x0020,
}
