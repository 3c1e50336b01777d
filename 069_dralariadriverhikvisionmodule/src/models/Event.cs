/*
 * Immutable positional record for an event: id, name, description, timestamp and device index
 * string, compared by value.
 */
namespace dralaria.driver.hikvision.module.models;

public record Event(
    string Id,
    string Name,
    string Description,
    System.DateTime Time,
    string DevIndex);
