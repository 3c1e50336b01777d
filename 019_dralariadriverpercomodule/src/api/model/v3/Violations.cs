/*
 * Pair of time and place violation flags; equality compares both fields.
 */
namespace dralaria.driver.perco.module.api.model.v3;

public record struct Violations(bool TimeViolation, bool PlaceViolation);
