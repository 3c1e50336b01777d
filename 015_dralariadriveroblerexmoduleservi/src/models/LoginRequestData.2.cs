namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Represents the data required for a login request.
/// </summary>
public record struct LoginRequestData(string UserName, string Password);
