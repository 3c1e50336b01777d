namespace dralaria.driver.axis.module.devices;

/// <summary>
/// None is the first member and thus the default value.
/// </summary>
public enum DriverEventType
{
    None,
    Event,
    StateAccessPoint
}

/// <summary>
/// How the event log is searched; GetEvents reads the newest events alone.
/// </summary>
public enum SearchType
{
    None
}
