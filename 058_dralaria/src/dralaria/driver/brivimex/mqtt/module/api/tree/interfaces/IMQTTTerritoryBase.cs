/*
 * Adds a settable string ID to the title and device type contract.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;

public interface IMQTTTerritoryBase : IMQTTChildBase
{
    public string ID { get; set; }
}
