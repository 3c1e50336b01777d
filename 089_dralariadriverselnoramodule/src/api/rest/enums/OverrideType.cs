namespace dralaria.driver.selnora.module.api.rest.enums;

/// <summary>
/// Door overriden type
/// </summary>
public enum OverrideType
{
    /// <summary>
    /// Unknown comes before NoOverride, so zero never claims the door has no override.
    /// </summary>
    Unknown,

    NoOverride,

    OverriddenUntilResume,

    OverriddenUntilNextSchedule,

    OverriddenUntilTimeDuration
}//OverrideType
