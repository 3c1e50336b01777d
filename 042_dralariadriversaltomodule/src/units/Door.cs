using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.salto.module.units;

/// <summary>
/// Represents a Salto door with access control capabilities.
/// </summary>
internal class Door(string uid,
    string name,
    ISettings param) :
    IxrarenUnit(
        uid,
        consts.SaltoTypes.DOOR,
        name,
        UnitType.Lock,
        param)
{
    /// <summary> Unique door identifier in Salto system</summary>
    public string DoorId => Settings.Get("door_id", "");

    /// <summary> Door name as configured in Salto</summary>
    public string DoorName => Settings.Get("door_name", "");

    /// <summary> Door description</summary>
    public string Description => Settings.Get("door_description", "");

    /// <summary> Door opening time </summary>
    public string OpenTime => Settings.Get("door_opening_time", "");
    /// <summary> Door opening time for door opened longer (handycap) </summary>
    public string ExtOpenTime => Settings.Get("door_ext_opening_time", "");

    /// <summary> Door opening mode</summary>
    public string OpeningMode => Settings.Get("door_opening_mode", "");

    /// <summary> Keypad code for door access</summary>
    public string KeypadCode => Settings.Get("door_keypad_code", "");

    /// <summary> Antipassback status</summary>
    public string Antipassback => Settings.Get("door_antipassback", "");

    /// <summary> Audit on card status</summary>
    public string AuditOnCard => Settings.Get("door_audit_on_card", "");
}
