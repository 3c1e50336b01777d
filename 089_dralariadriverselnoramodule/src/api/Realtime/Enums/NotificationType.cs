namespace dralaria.driver.selnora.module.api.realtime.enums;

/// <summary>
/// Notification message type
/// </summary>
public enum NotificationType
{
    /// <summary>
    /// Unknown
    /// </summary>
    UNKNOWN,

    /// <summary>
    /// Door actual state has overridden.
    /// </summary>
    DOOR_OVERRIDE_STATE,

    /// <summary>
    /// Door lock changed state.
    /// </summary>
    DOOR_LOCK_STATE,

    /// <summary>
    /// Door open changed state.
    /// </summary>
    DOOR_CONTACT_STATE,

    /// <summary>
    /// Door exit button state.
    /// </summary>
    DOOR_EXITBUTTON,

    /// <summary>
    /// Door time zone changed state.
    /// </summary>
    DOOR_TZ_STATE,

    /// <summary>
    /// Panel status online/offline
    /// </summary>
    PANEL_STATUS,

    /// <summary>
    /// Access is granted
    /// </summary>
    READER_ACCESS_GRANTED,

    /// <summary>
    /// Access is denied
    /// </summary>
    READER_ACCESS_DENIED
}//NotificationType
