/*
 * Describes one configuration entry by name, internal type and settings, with nested child
 * entries.
 */
namespace dralaria.driver.modbus.module.api.models;


public readonly record struct ModbusConfig(
	string Name,
	string InternalType,
	IDictionary<string, object> Settings,
	IEnumerable<ModbusConfig> Children)
{
}
