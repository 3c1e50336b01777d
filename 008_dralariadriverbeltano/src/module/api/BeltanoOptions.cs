namespace dralaria.driver.beltano.module.api;

/// <summary>
/// The driver's timings, bound from its "dralaria.driver.beltano" settings section; a value the section
/// leaves out keeps its default.
/// </summary>
public class BeltanoOptions
{
    public int ReconnectDelayMs { get; set; } = 5000;

    public int ReadEventTimeoutMs { get; set; } = 1000;

    public int ReadStateTimeoutMs { get; set; } = 1000;
}
