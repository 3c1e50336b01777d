namespace dralaria.driver.brivimex.mqtt.module.api.tree;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

/// <summary>
/// Unit wrapper for a territory group; the device type string must match
/// BrivimexMQTTTerritoryGroup.DeviceType.
/// </summary>
public class BrivimexMQTTTerritoryGroupUnit : IxrarenUnit
{
    public BrivimexMQTTTerritoryGroupUnit(string uid, string name, UnitType unitType, ISettings settings) : base(uid,
        "BRIVIMEX_MQTT_TERRITORY_GROUP",
        name, unitType, settings)
    {
    }
}
