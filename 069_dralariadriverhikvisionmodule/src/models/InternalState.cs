/*
 * Record pairing a type and address strings with a read-only collection of state strings.
 */
namespace dralaria.driver.hikvision.module.models;

public record InternalState(
    string Type,
    string Address,
    System.Collections.Generic.IReadOnlyCollection<string> States);
