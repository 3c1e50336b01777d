/*
 * Configuration forms a tree: units hold id/value Settings and child units, with a
 * ConfigurationResult as the root.
 */
namespace dralaria.driver.zkteco.module.services.api.models;
public record struct Setting(string Id, object Value);
public record ConfigurationResult(string Id, string DeviceType, Setting[] Settings, ConfigurationUnit[] Children);
public record ConfigurationUnit(string InternalType, Setting[] Settings, ConfigurationUnit[] Children);
