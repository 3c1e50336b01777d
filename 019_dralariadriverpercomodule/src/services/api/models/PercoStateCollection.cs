/*
 * Value wrapper holding an array of state outputs returned together.
 */
namespace dralaria.driver.perco.module.services.api.models;

public record struct PercoStateCollection(StateOutput[] States);
