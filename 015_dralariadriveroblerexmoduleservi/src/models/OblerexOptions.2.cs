namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Record type, so two option sets with equal values compare equal; init-only properties fix values
/// after construction.
/// </summary>
public record OblerexOptions
{
    /// <summary>
    /// Gets a value indicating whether the certificate should be validated.
    /// </summary>
    /// <value>
    /// <c>true</c> if the certificate should be validated; otherwise, <c>false</c>.
    /// </value>
    public bool ValidateCertificate { get;  init; } = true;

    /// <summary>
    /// Gets the time interval at which state polling should occur.
    /// </summary>
    /// <value>
    /// The time interval for state polling, represented as a <see cref="TimeSpan"/>.
    /// </value>
    public TimeSpan StatePollingInterval { get;  init; } = TimeSpan.FromSeconds(3);
}
