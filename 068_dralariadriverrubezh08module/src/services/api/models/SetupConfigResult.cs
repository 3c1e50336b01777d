/*
 * Pairs a unit with an API result.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.models;

public readonly record struct SetupConfigResult(IUnit Unit, ApiResult ApiResult);
