/*
 * Declares the numeric codes the module uses for operation logs, device kinds, online and reader
 * states, recognition modes, personnel state and event results. A member with no explicit value
 * takes the previous value plus one, starting at zero.
 */
namespace dralaria.driver.ixdalin.module.api.enums;

/// <summary>
/// Codes are grouped by tens: 1–3 for sessions, 11–15 for devices, 21–23 for personnel, 41–44 for
/// accounts, and the 50s, 60s and 70s for card formats, access levels and departments.
/// </summary>
public enum OperationLogType
{
    Login = 1,
    Logout = 2,
    LogFailure = 3,
    DeviceAdding = 11,
    DeviceUpdating = 12,
    DeviceDeleting = 13,
    ClearsDataOnDevice = 14,
    ReDownloadDataAboutDevice = 15,
    PersonnelAdding = 21,
    PersonnelUpdating = 22,
    PersonnelDeleting = 23,
    AccountAdding = 41,
    AccountUpdating = 42,
    AccountDeleting = 43,
    AccountPasswordModifying = 44,
    CardFormatAdding = 51,
    CardFormatUpdating = 52,
    CardFormatDeleting = 53,
    AccessLevelAdding = 61,
    AccessLevelUpdating = 62,
    AccessLevelDeleting = 63,
    DepartmentAdding = 71,
    DepartmentUpdating = 72,
    DepartmentDeleting = 73
}

public enum DeviceType
{
    None = 0,
    AX_IXDALIN_FR = 1000,
    AX_IXDALIN_Fingerprint = 1001,
    HandheId = 1002
}

public enum OnlineState
{
    None = 0,
    Online,
    Offline
}

public enum ReaderType
{
    WiegandReader = 0,
    OSDPReader
}

public enum DeviceEventType
{
    StrangerEvent,
    LegalEvent
}

public enum SwipeMode
{
    Before = 0,
    After
}

public enum RecognitionModeType
{
    None = 0,
    /// <summary>
    /// Each mode is a separate bit, so modes combine with bitwise OR. For example, Face | Card is
    /// 3, and (mode &amp; PIN) != 0 tests one mode.
    /// </summary>
    Face = 1 << 0,
    Card = 1 << 1,
    PIN = 1 << 2,
    Fingerprint = 1 << 3
}

public enum ControllerType
{
    SingleLine = 0,
    DoubleLine
}

public enum PersonnelState
{
    None = 0,
    /// <summary>
    /// Normal personnel.
    /// </summary>
    Normal = 1,
    /// <summary>
    /// Removed personnel.
    /// </summary>
    Deleted = 2
}

public enum EventResult
{
    Unknown = 0,
    Addmitted,
    Rejected
}

public enum PersonnelDownloadState
{
    Pending,
    GetFacialFeatureFail, //获取人脸特征失败
    NoFingerprint //无指纹
}
