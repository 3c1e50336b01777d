namespace dralaria.driver.selnora.module.api.realtime.enums;

/// <summary>
/// Descript Access Granted Reason/Access Denied Reason
/// </summary>
public enum AccessGrantedDeniedTypes
{
    /// <summary>
    /// Unknown
    /// </summary>
    UNKNOWN,

    /// <summary>
    /// No privilege
    /// </summary>
    NO_PRIVILEGE,

    /// <summary>
    /// Time zone
    /// </summary>
    WRONG_TZ,

    /// <summary>
    /// Card invalid
    /// </summary>
    CARD_INVALID,

    /// <summary>
    /// Bad start date
    /// </summary>
    INVALID_START_WORK_DATE,

    /// <summary>
    /// Bad end date
    /// </summary>
    INVALID_LAST_WORK_DATE,

    /// <summary>
    /// Incorrect PIN
    /// </summary>
    INCORRECT_PIN,

    /// <summary>
    /// Bad security level
    /// </summary>
    WRONG_SECURITY_LEVEL,

    /// <summary>
    /// Man trap access
    /// </summary>
    MAN_TRAP,

    /// <summary>
    /// Granted
    /// </summary>
    ACCESS_GRANTED,

    /// <summary>
    /// Master card
    /// </summary>
    MASTER,

    /// <summary>
    /// Pin valid
    /// </summary>
    PIN_VALID,

    /// <summary>
    /// First card in activated
    /// Card valid
    /// </summary>
    FIRST_CARD_IN_ACTIVATED
}
