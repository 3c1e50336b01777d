/*
 * Holds lists of available and unavailable strings, plus a fallback flag that defaults to false.
 */
namespace dralaria.lib.metrics.module.models;

public readonly record struct AccessibilityOptions(string[] Available,
                                                         string[] Unavailable,
                                                         bool DefaultAvailable = false);
