namespace dralaria.driver.selnora.module.api.rest.api.User;

/// <summary>
/// A cardholder as the server returns it.
/// </summary>
public record User
{
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
}
