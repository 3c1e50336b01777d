/*
 * Outcome of an API call: success flag plus optional error text and code.
 */
using dralaria.primitives.consts;

namespace dralaria.driver.modbus.module.api.models;

public readonly record struct ApiResult(bool Success, string Error = "", int ErrorCode = 0);
