using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.salto.module.units;

/// <summary>
/// Represents a Salto security zone for grouping doors.
/// </summary>
internal class Zone(string uid,
    string name,
    ISettings param) :
    IxrarenUnit(
        uid,
        consts.SaltoTypes.ZONE,
        name,
        UnitType.Zone,
        param)
{
    /// <summary> Unique zone identifier in Salto system </summary>
    public string ZoneId => Settings.Get("zone_id", "");
    /// <summary> Zone name as configured in Salto </summary>
    public string ZoneName => Settings.Get("zone_name", "");
    /// <summary> Zone description </summary>
    public string Description => Settings.Get("zone_description", "");
}
