/*
 * A tree node holding a device address, its nested nodes and its type label.
 */
namespace dralaria.driver.start7.module.api.models;

public record class ApiInternalConfiguration(DeviceAddress Address, List<ApiInternalConfiguration> Children, string InteranlType);
