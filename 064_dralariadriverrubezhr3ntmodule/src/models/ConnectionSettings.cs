namespace dralaria.driver.rubezh_r3_nt.module.models;

/// <summary>
/// Where the fire-alarm server listens and the credentials its token is asked with.
/// </summary>
public record ConnectionSettings
{
    public string Host { get; init; } = string.Empty;
    public int Port { get; init; }
    public string Username { get; init; } = string.Empty;
    public string Password { get; init; } = string.Empty;
    public bool UseSsl { get; init; }
}
