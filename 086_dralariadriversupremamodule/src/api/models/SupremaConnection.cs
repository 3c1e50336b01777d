/*
 * Immutable value type holding a single connected-or-not flag.
 */
namespace dralaria.driver.suprema.module.api.models;

public readonly record struct SupremaConnection(bool IsConnected);
