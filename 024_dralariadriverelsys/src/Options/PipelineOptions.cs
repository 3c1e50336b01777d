/*
 * Init-only pipeline settings defaulting to 3 attempts, a 3-second delay and a 30-second maximum
 * delay.
 */
namespace DralaRia.Driver.Elsys.Options;

public class PipelineOptions
{
    public string PipelineKey { get; init; } = "dralaria.driver.elsys";

    public int Attempts { get; init; } = 3;

    public TimeSpan Delay { get; init; } = TimeSpan.FromSeconds(3);

    public TimeSpan MaxDelay { get; init; } = TimeSpan.FromSeconds(30);
}
