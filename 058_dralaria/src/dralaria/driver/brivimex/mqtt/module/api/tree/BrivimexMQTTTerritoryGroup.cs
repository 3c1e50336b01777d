/*
 * Territory group node of the API tree. It holds child territories and nested groups in two lists,
 * and exposes its ID and title through Settings.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.tree;
using System.Collections.Concurrent;
using dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;

public class BrivimexMQTTTerritoryGroup : IMQTTTerritoryBase
{
    private List<IMQTTTerritoryBase> _mQTTTerritories = new List<IMQTTTerritoryBase>();
    /// <summary>
    /// The getter returns the same list instance every time, so callers build the tree by adding to
    /// it directly. Both lists are typed as IMQTTTerritoryBase, so either can hold territories or
    /// groups.
    /// </summary>
    public List<IMQTTTerritoryBase> Territories
    {
        get => _mQTTTerritories;
    }
    private List<IMQTTTerritoryBase> _mQTTTerritoryGroups = new List<IMQTTTerritoryBase>();
    public List<IMQTTTerritoryBase> TerritoryGroups
    {
        get => _mQTTTerritoryGroups;
    }
    public string ID { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string DeviceType => "BRIVIMEX_MQTT_TERRITORY_GROUP";

    public IDictionary<string, object> Settings
    {
        get
        {
            // A new dictionary is made on each read, holding only the ID and the title and not the
            // child lists.
            var settings = new ConcurrentDictionary<string, object>();
            settings.TryAdd("territory_group_id", ID);
            settings.TryAdd("territory_group_name", Title);
            return settings;
        }
    }
}
