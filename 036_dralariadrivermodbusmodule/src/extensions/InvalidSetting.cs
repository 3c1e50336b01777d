/*
 * Pairs a setting id with the value that failed validation.
 */
namespace dralaria.driver.modbus.module.extensions;

internal readonly record struct InvalidSetting(string Id, object Value);
