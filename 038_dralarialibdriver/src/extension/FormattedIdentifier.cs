/*
 * Pairs the facility and card values as text in one immutable value.
 */
namespace dralaria.lib.driver.extension;

public readonly record struct FormattedIdentifier(string Facility, string Card);
