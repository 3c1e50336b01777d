/*
 * Holds an identifier, a value-setting identifier and label names for an analog value.
 */
namespace dralaria.lib.metrics.module.models;

public readonly record struct AnalogValueOptions(string Id, string ValueSettingId, string[] Labels);
