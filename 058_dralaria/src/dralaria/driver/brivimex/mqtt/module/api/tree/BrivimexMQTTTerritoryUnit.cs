namespace dralaria.driver.brivimex.mqtt.module.api.tree;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

/// <summary>
/// Конкретного TERRITORY IxrarenUnit из API дерева 
/// </summary>
/// <param name="uid">id территории</param>
/// <param name="name">наименование</param>
/// <param name="unitType">тип</param>
/// <param name="settings">настройки</param>
public class BrivimexMQTTTerritoryUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid,
    "BRIVIMEX_MQTT_TERRITORY",
    name, unitType, settings)
{
}
