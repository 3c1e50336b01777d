/*
 * Names alarm conditions as single bits of an int.
 */
namespace dralaria.driver.zkteco.module.services.api.extensions;

/// <summary>
/// Flags combine, so 0x0003 means AccidentalDoorOpening plus Tamper.
/// </summary>
[Flags]
enum AlarmStatus : int {
    AccidentalDoorOpening = 0x0001,
    Tamper = 0x0002,
    DuressPassword = 0x0004,
    DuressFingerprint = 0x0008,
    DoorSensorTimeout = 0x0010,
    MainsPowerFailure = 0x0020,
    BatteryPowerFailure = 0x0040,
    ReaderDisassembly = 0x0080
}
