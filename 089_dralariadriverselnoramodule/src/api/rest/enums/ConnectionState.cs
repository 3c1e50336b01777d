namespace dralaria.driver.selnora.module.api.rest.enums;

/// <summary>
/// User credential connection state
/// </summary>
public enum ConnectionState
{
    /// <summary>
    /// Online is zero, so a default instance reads as online.
    /// </summary>
    Online,

    Offline
}//ConnectionState
