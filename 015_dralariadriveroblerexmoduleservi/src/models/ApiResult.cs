namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Outcome of a request to the supervisor: a failure carries its error text instead of throwing.
/// </summary>
public readonly record struct ApiResult(bool Success, string? Error = null);

public readonly record struct ApiResult<T>(bool Success, T? Data = default, string? Error = null);
