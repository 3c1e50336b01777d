/*
 * Defines numeric codes for reported events, for whether a reader is an entry or exit reader, and
 * for the kind of subject an audit entry concerns. The event codes are explicit, grouped by theme
 * rather than numeric order, and leave gaps.
 */
namespace dralaria.driver.salto.module.api.salto_models;

/// <summary>
/// Values are not contiguous and 1000 and 1001 sit far above the rest, so casting a received
/// integer can give an unnamed value; check with Enum.IsDefined before relying on a name.
/// </summary>
public enum EventType
{
    DoorOpen_InsideHandle = 16,
    DoorOpen_Key = 17,
    DoorOpen_KeyAndKeypad = 18,
    DoorOpen_MultipleGuestKey = 19,
    DoorOpen_UniqueOpening = 20,
    DoorOpen_Switch = 21,
    DoorOpen_MechanicalKey = 22,
    DoorOpen_PPD = 25,
    DoorOpen_Keyboard = 26,
    DoorOpen_SpareCard = 27,
    DoorOpen_OnLineCommand = 28,
    DoorMostProbablyOpen_KeyAndPin = 29,
    DoorClosed_Key = 33,
    DoorClosed_KeyAndKeyboard = 34,
    DoorClosed_Keyboard = 35,
    DoorClosed_Switch = 36,

    /// <summary>
    /// Locker and bolt codes are declared apart from their numeric neighbours, so declaration order
    /// carries no meaning.
    /// </summary>
    LockerTaken = 123,
    LockerRealeased = 125,

    KeyInserted = 37,
    KeyRemoved = 38,
    RoomPrepared = 39,
    StartOfPrivacy = 40,
    AndOfPrivacy = 41,
    StartOfOfficeMode_Keypad = 31,
    EndOfOfficeMode_Keypad = 32,
    ComWithReaderLost = 47,
    ComWithReaderEstablished = 48,
    StartOfOfficeMode = 49,
    EndOfOfficeMode = 50,
    HotelGuestCancelled = 51,
    Locked = 52,
    Unlocked = 53,
    DoorProgrammedWithSpareKey = 54,
    NewHotelGuestKey = 55,
    StartOfOfficeModeOnline = 65,
    EndOfOfficeModeOnline = 66,
    AutomaticChange = 68,
    ComWithSaltoSoftLost = 79,
    ComWithSaltoSoftEstablished = 80,

    BoltOut = 121,
    BoltInside = 122,

    ComWithDeviceReestablished = 1000,
    ComWithDeviceLost = 1001,

    FH_StartOfOfficeModeOnline = 56,
    FH_EndOfOfficeModeOnline = 57,
    FH_StartOfForcedClosingOnline = 58,
    FH_EndOfForcedClosingOnline = 59,
    FH_OnlinePerepherialUpdated = 72,
    KeyUpdatedInOutOfSiteModeOnline = 69,
    ExpirationAutoExtendOnline = 70,
    KeyUpdatedOnline = 76,
    KeyDeletedOnline = 78,
    KeyNotComplitUpdate = 99,
    BlacklistedKeyDeleted = 104,
    ONA_KeyNotActivated = 81,
    ONA_KeyExpiried = 82,
    ONA_KeyOutOfDay = 83,
    ONA_KeyNotAllowDoor = 84,
    ONA_OutOfTime = 85,
    ONA_KeyNotOverridePrivacy = 87,
    ONA_OldHotelGuesKey = 88,
    ONA_HotelGuestKeyCanceled = 89,
    ONA_AntiPassBack = 90,
    ONA_SecondDoubleKeyNotPresented = 91,
    ONA_NoAssociatedAuth = 92,
    ONA_InvalidPIN = 93,
    ONA_DoorIsEmergencyState = 95,
    ONA_KeyCancelled = 96,
    ONA_UniqOpenKeyAlreadyUsed = 97,
    ONA_KeyWithOldRenovationNumb = 98,
    ONA_RunOutOfBattery = 100,
    ONA_UnableAuditOnKey = 101,
    ONA_LockerOccupancyTimeout = 102,
    ONA_DeniedByHost = 103,
    ONA_KeyWithDataManipulated = 107,
    CNA_DoorInEmergencyState = 111,
    NewRenovationCode = 112,
    PPDConnection = 113,
    TimeModified = 114,
    LowBatteryLevel = 115,
    OpenCloseOperationNotCompleted = 119,
    LockRestarted = 120,

    AlarmIntrusionOnline = 60,
    AlarmTamperOnline = 61,
    DoorLeftOpened = 62,
    EndOfDoorLeftOpened = 63,
    EndOfIntrusion = 64,
    EndOfTamper = 67
}

/// <summary>
/// Zero is EntryReader, so a default-initialised value reads as an entry reader.
/// </summary>
public enum IsExitDesc
{
    EntryReader = 0,
    ExitReader = 1
}

/// <summary>
/// Zero is Cardholder, which an uninitialised field of this type holds by default.
/// </summary>
public enum AuditSubjectType
{
    Cardholder = 0,
    Door = 1,
    SoftwareOperator = 2
}
