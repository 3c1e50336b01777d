namespace dralaria.driver.integral.module.services;

/// <summary>
/// The section "dralaria.driver.integral": the unit type of each device class the controller lists,
/// and the port of the event server the controller posts its notifications to.
/// </summary>
public class IntegralOptions
{
    public Dictionary<string, int> ClassDevices { get; set; } = new();
    public int EventPort { get; set; } = 8088;
}
