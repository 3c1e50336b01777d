/*
 * Pairs a numeric id and a state string with a Guid string.
 */
namespace dralaria.driver.rubezh_r3.module.models;

public record struct InternalState(
    int Id,
    string State,
    string Guid
);
