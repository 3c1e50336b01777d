/*
 * Plain mutable classes carry the records of the Bolid API: service info, keys, persons, access
 * levels, time windows, devices, sections, events and errors. They hold no logic, and no setter
 * checks its value, so ranges and consistency between ids are left to callers. Records nest
 * through arrays: TSectionsGroup holds TSection items, which hold TDeviceItem items; TTimeWindow
 * holds TTimeInterval items; TAccessLevel holds TAccessLevelItem items. Most strings start as ""
 * and most arrays as [], so a fresh object reads as empty rather than null.
 */
namespace dralaria.driver.bolid.module.api.models;

using System;

public class TServiceInfo
{
    /// <summary>
    /// Defaults to DateTime.MinValue if never assigned, as does every DateTime property in this
    /// file, since none has an initializer.
    /// </summary>
    public DateTime ServerTime { get; set; }

    public string ServiceVersion { get; set; } = "";

    public string SoftwareVersion { get; set; } = "";

    public string SoftwareName { get; set; } = "";

    public string DatabaseVersion { get; set; } = "";
}

/// <summary>
/// One element of TAccessLevel.Items.
/// </summary>
public class TAccessLevelItem
{
    /// <summary>
    /// Ids and numeric codes here are plain ints with no range checks, and 0 is also their unset
    /// value, so a 0 cannot be told apart from "not set".
    /// </summary>
    public int Id { get; set; }

    public int ItemId { get; set; }

    public string ItemType { get; set; } = "";

    public int TimeWindowId { get; set; }

    public int Rights { get; set; }

    public int Antipassback { get; set; }

    public int LockTime { get; set; }

    public bool IsZonalAntipassback { get; set; }

    public int DoubleConfirmationId { get; set; }

    public int TripleConfirmationId { get; set; }

    public bool IsConfirming { get; set; }

    public bool IsConfirmationButton { get; set; }

    public bool IsAddCode { get; set; }
}

public class TKeyData
{
    public int Id { get; set; }

    public string Code { get; set; } = "";

    public int CodeType { get; set; }

    public int AdditionalCodeType { get; set; }

    /// <summary>
    /// Has no initializer, unlike the other strings in this class, so it is null on a new TKeyData
    /// until assigned; code that reads it must allow for null.
    /// </summary>
    public string AdditionalCode { get; set; }

    public string Comment { get; set; } = "";

    public string Login { get; set; } = "";

    public int PersonId { get; set; }

    public int AccessLevelId { get; set; }

    /// <summary>
    /// Nothing keeps StartDate at or before EndDate; an unset pair is MinValue for both.
    /// </summary>
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public bool IsBlocked { get; set; }

    public bool IsStoreInDevice { get; set; }

    public bool IsStoreInS2000 { get; set; }

    public bool IsInStopList { get; set; }
}

public class TSection
{
    public int Id { get; set; }

    public int Number { get; set; }

    public int ComputerId { get; set; }

    public int SectionTypeId { get; set; }

    public string Name { get; set; } = "";

    public string SectionTypeName { get; set; } = "";

    /// <summary>
    /// Both arrays start empty, so a section with no objects iterates zero times instead of
    /// throwing.
    /// </summary>
    public TDeviceItem[] Items { get; set; } = [];

    public int[] RemoteControlCategoriesIds { get; set; } = [];
}

public class TSectionsGroup
{
    public int Id { get; set; }

    public int Number { get; set; }

    public int ComputerId { get; set; }

    public string Name { get; set; } = "";

    /// <summary>
    /// Each section carries its own TDeviceItem array, giving three levels: group, section, object.
    /// </summary>
    public TSection[] Items { get; set; } = [];

    public int[] RemoteControlCategoriesIds { get; set; } = [];
}

public class TDevice
{
    public int Id { get; set; }

    public int Address { get; set; }

    public string Name { get; set; }= "";

    public int DevType { get; set; }

    public int ComPortId { get; set; }

    public int PKUId { get; set; }

    public int HwId { get; set; }

    public string IpAddress { get; set; } = "";

    public int ComputerId { get; set; }
}

public class TEntryPoint
{
    public int Id { get; set; }

    /// <summary>
    /// EnterAccessZoneId and ExitAccessZoneId are plain ints; nothing here ties them to a
    /// TAccessZone or checks that they differ.
    /// </summary>
    public int EnterAccessZoneId { get; set; }

    public int ExitAccessZoneId { get; set; }

    /// <summary>
    /// Reader ids as ints, empty by default; duplicates are not rejected.
    /// </summary>
    public int[] Readers { get; set; }=[];

    public string Name { get; set; } = "";

    public int EntryPointType { get; set; }

    public int Index { get; set; }
}

/// <summary>
/// One element of TTimeWindow.TimeIntervals; its TimeWindowId is a separate int that nothing here
/// keeps in step with the owning window's Id.
/// </summary>
public class TTimeInterval
{
    public int Id { get; set; }

    public int TimeWindowId { get; set; }

    /// <summary>
    /// Nothing checks that StartTime comes before EndTime.
    /// </summary>
    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    public bool IsEnterActivity { get; set; }

    public bool IsExitActivity { get; set; }

    public bool IsAccessSaturday { get; set; }

    public bool IsAccessSunday { get; set; }

    public bool IsAccessHoliday { get; set; }

    /// <summary>
    /// Days has no fixed length and starts empty, so Days[0] on a default instance throws
    /// IndexOutOfRangeException; check Length before indexing.
    /// </summary>
    public bool[] Days{ get; set; } = [];
}

public class TTimeWindow
{
    public int Id { get; set; }

    public string Name { get; set; } = "";

    /// <summary>
    /// Raw bytes, empty by default; this class gives them no structure.
    /// </summary>
    public byte[] Calendar { get; set; } = [];

    public TTimeInterval[] TimeIntervals { get; set; } = [];
}

public class TAccessZone
{
    public int Id { get; set; }

    public string Name { get; set; } = "";
}

public class TComputer
{
    public int Id { get; set; }

    public string Ip { get; set; } = "";

    public string Name { get; set; }= "";
}

public class TComPort
{
    public int Id { get; set; }

    public int Number { get; set; }

    public int ComputerId { get; set; }
}

public class TEvent
{
    public int Id { get; set; }

    /// <summary>
    /// A string key kept apart from the int Id; the two are not derived from each other.
    /// </summary>
    public string EventId { get; set; }="";

    public int EventTypeId { get; set; }

    public DateTime EventDate { get; set; }

    public string Description { get; set; } = "";

    public int ComputerId { get; set; }

    public int ComPortNumber { get; set; }

    public int PKUAddress { get; set; }

    public int DevAddress { get; set; }

    public int ZoneAddress { get; set; }

    public int AccessPointId { get; set; }

    public string AccessPointName { get; set; } = "";

    public int AccessZoneId { get; set; }

    public int PassMode { get; set; }

    public int PersonId { get; set; }

    public string CardNo { get; set; } = "";

    public string LastName { get; set; } = "";

    public string FirstName { get; set; } = "";

    public string MiddleName { get; set; } = "";

    public string TabNum { get; set; } = "";

    public DateTime BirthDate { get; set; }

    public string ItemType { get; set; } = "";

    public int ItemId { get; set; }

    public int SectionId { get; set; }

    public int ReaderId { get; set; }

    /// <summary>
    /// No initializer, so AccessFlags is null on a new TEvent, and reading
    /// event.AccessFlags.IsBlocked then throws NullReferenceException.
    /// </summary>
    public TEventAccessFlags AccessFlags { get; set; }
}

public class TEventAccessFlags
{
    public bool IsBlocked { get; set; }

    public bool IsNoRights { get; set; }

    public bool IsBrokenAntipassback { get; set; }

    public bool IsBrokenTimeWindow { get; set; }

    public bool IsExpired { get; set; }

    public bool IsAdditionalCodeInputError { get; set; }

    public bool IsDuressCode { get; set; }

    public bool IsConfirmationCodeError { get; set; }

    public bool IsConfirmationWaiting { get; set; }
}

public class TReaderItem
{
    public int Id { get; set; }

    public int ReaderId { get; set; }

    public int ItemId { get; set; }

    public int Rights { get; set; }

    public string ItemType { get; set; } = "";
}

public class TServiceError
{    
    /// <summary>
    /// A string here, whereas ApiResult.ErrorCode is an int, so moving one into the other needs a
    /// conversion.
    /// </summary>
    public string ErrorCode { get; set; } = "";

    public string Description { get; set; } = "";

    public string InnerExceptionMessage { get; set; } = "";
}

/// <summary>
/// A control object (loop, relay, reader, section...) named by its type and id; State is the
/// server's numeric state code, reported as STATE0250 and the like.
/// </summary>
public class TItem
{
    public int ItemId { get; set; }

    public string ItemType { get; set; } = "";

    public int State { get; set; }

    public DateTime Timestamp { get; set; }
}

/// <summary>
/// An object of a device: a loop, a reader or a relay, by ItemType.
/// </summary>
public class TDeviceItem
{
    public int Id { get; set; }

    public string ItemType { get; set; } = "";

    public string Name { get; set; } = "";
}

public class TPersonData
{
    public int Id { get; set; }

    public string LastName { get; set; } = "";

    public string FirstName { get; set; } = "";

    public string MiddleName { get; set; } = "";

    public DateTime BirthDate { get; set; }

    public string TabNum { get; set; } = "";

    /// <summary>
    /// Starts as an empty array, so Length 0 means no photo unless a caller assigns null.
    /// </summary>
    public byte[] Photo { get; set; } = [];

    public int AccessLevelId { get; set; }

    public int Status { get; set; }

    public DateTime DocumentIssueDate { get; set; }

    public DateTime DocumentEndingDate { get; set; }

    /// <summary>
    /// A single string; this class defines no separator for several addresses.
    /// </summary>
    public string EmailList { get; set; } = "";
}

/// <summary>
/// A named access level; each item grants rights on one entry point in one time window.
/// </summary>
public class TAccessLevel
{
    public int Id { get; set; }

    public string Name { get; set; } = "";

    public TAccessLevelItem[] Items { get; set; } = [];
}

public class TEventType
{
}
