/*
 * Holds fixed upper bounds for counts and the numeric error codes, grouped by area.
 */
namespace dralaria.driver.salto.module.api.salto_models;

/// <summary>
/// Declared as const, so each use is replaced by the literal value at compile time.
/// </summary>
internal static class MaxBound
{
    internal const int PERIOD_IN_TIMEZONE = 8;
    internal const int TIMEZONE_COUNT = 256;
    internal const int READ_MAX_USER = 512;
    internal const int MAX_DOOR_COUNT = 1024;
    internal const int DAYS_IN_FEBRUARY = 29;
    internal const int MAX_ZONE_COUNT = 1024;
    internal const int MAX_ACCESS_LEVEL_COUNT = 1024;

}

/// <summary>
/// Codes are grouped by hundreds: below 100 general, then 100s doors, 200s users, 300s keys, 400s
/// peripherals, 500s XML and 600s zones. Gaps such as 2, 3, 8 and 9 have no member, so a cast can
/// yield an unnamed value.
/// </summary>
public enum ExceptionDescriptor
{
    GeneralNoError = 0,
    GeneralDBError = 1,
    GeneralError = 4,
    GeneralProcessAborted = 5,
    GeneralUnknownProcess = 6,
    GeneralBusinessRuleViolation = 7,
    GeneralElementAlreadyExists = 10,
    GeneralElementNotFound = 11,
    GeneralInvalidInputParametr = 12,
    GeneralLicenseFeatureNotSupported = 13,
    GeneralLicenseConstraintViolated = 14,
    DoorNotFound = 100,
    DoorRecordIsLocked = 101,
    DoorAlreadyExists = 102,
    UserNotFound = 200,
    UserBeingEdited = 201,
    UserAlreadyExists = 202,
    UserCardNumberAlreadyInUsed = 203,
    UserCanNotBelongToSpecifiedAccessLvl = 204,
    UserChangeIsNotAllowed = 205,
    UserKeyExpirationExceedsMaximum = 206,
    KeyUnknown = 300,
    KeyResourseRunOut = 301,
    KeyUnknownFormat = 302,
    KeyIncorrectlyPlaced = 303,
    KeyMemoryOverflow = 304,
    KeyAlreadyExists = 305,
    KeyInvalidStructure = 306,
    PeripheralUnknown = 400,
    PeripheralNoCommunication = 401,
    PeripheralIsBusy = 402,
    PeripheralTimeout = 403,
    PeripheralProcessError = 404,
    PeripheralProcessCancelled = 405,
    PeripheralNotInitialized = 406,
    PeripheralIncorrectlyInitialized = 407,
    PeripheralLanguageNotSupported = 408,
    XMLInvalidFormat = 500,
    XMLIncorrectSyntax = 501,
    XMLUnknownCommandOrFunction = 502,
    XMLInvalidDataType = 503,
    XMLGeneralParserError = 504,
    ZoneTypeCannotBeModified = 600,
    ZoneMaxNumberOfLowZonesExceeded = 601
}
