namespace dralaria.ixraren.driver.module.models.options;

/// <summary>
/// GrpcConfiguration section: limits of the driver API calls.
/// </summary>
public class GrpcServerOptions
{
    public TimeSpan DownloadConfigurationTimeout { get; init; } = TimeSpan.FromMinutes(5);
}

/// <summary>
/// Backports section: the assembly that now serves each older brand and model, keyed by assembly name.
/// </summary>
public class BackportOptions
{
    public Dictionary<string, BackportDevice[]> OldBrandsBackports { get; init; } = [];
}

public class BackportDevice
{
    public string Brand { get; init; } = "";
    public string Model { get; init; } = "";
}

/// <summary>
/// Passages section: how often and how many stored passages the passage worker sends.
/// </summary>
public class PassageOptions
{
    public TimeSpan IntervalOfPullingPasses { get; init; } = TimeSpan.FromSeconds(5);
    public int NumberOfPullingPasses { get; init; } = 100;
}
