namespace dralaria.driver.heart.module.models;

/// <summary>
/// Configuration options for HEART driver
/// </summary>
public record HeartOptions
{
    /// <summary>
    /// Defaults to 30 seconds when the initializer does not set Timeout.
    /// </summary>
    private readonly TimeSpan _timeOut = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Timeout
    /// </summary>
    public TimeSpan Timeout
    {
        get => _timeOut;
        init => _timeOut = value;
    }
}
