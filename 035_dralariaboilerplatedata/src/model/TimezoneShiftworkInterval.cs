/*
 * Bundles an interval's identifier, name, period and three timestamps into one value.
 */
namespace dralaria.boilerplate.data.model;

/// <summary>
/// Equality compares all six positional properties.
/// </summary>
public record struct TimezoneShiftworkInterval(string Uid, string Name, int Period, DateTime Start, DateTime Begin, DateTime End);
