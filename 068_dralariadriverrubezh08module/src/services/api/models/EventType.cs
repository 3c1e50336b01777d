namespace dralaria.driver.rubezh_08.module.services.api.models;

/// <summary>
/// Type of event delivery.
/// </summary>
public enum EventType
{
    /// <summary>
    /// Delivered values are either current states or discrete events.
    /// </summary>
    State,
    Event
}
