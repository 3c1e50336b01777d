/*
 * Carries a single Warning flag as an immutable value type.
 */
namespace dralaria.driver.elsys.module.api;

internal readonly record struct CreateStatus(bool Warning);
