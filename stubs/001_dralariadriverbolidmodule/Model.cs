// Stand-in for the access-control server's SOAP web service: the records it keeps, named as the
// service's types and holding the members that driver module 001 sends and reads.
namespace OrionServer;

public class TServiceError { public string ErrorCode { get; set; } = ""; public string Description { get; set; } = ""; public string InnerExceptionMessage { get; set; } = ""; }
public class TServiceInfo { public DateTime ServerTime { get; set; } public string ServiceVersion { get; set; } = ""; public string SoftwareVersion { get; set; } = ""; public string SoftwareName { get; set; } = ""; public string DatabaseVersion { get; set; } = ""; }
public class TItem { public int ItemId { get; set; } public string ItemType { get; set; } = ""; public int State { get; set; } public DateTime Timestamp { get; set; } }
public class TComputer { public int Id { get; set; } public string Ip { get; set; } = ""; public string Name { get; set; } = ""; }
public class TComPort { public int Id { get; set; } public int Number { get; set; } public int ComputerId { get; set; } }
public class TDevice { public int Id { get; set; } public int Address { get; set; } public string Name { get; set; } = ""; public int DevType { get; set; } public int ComPortId { get; set; } public int PKUId { get; set; } public int HwId { get; set; } public string IpAddress { get; set; } = ""; public int ComputerId { get; set; } }
public class TDeviceItem { public int Id { get; set; } public string ItemType { get; set; } = ""; public string Name { get; set; } = ""; public int DeviceId; }
public class TSection { public int Id { get; set; } public int Number { get; set; } public int ComputerId { get; set; } public string Name { get; set; } = ""; public TDeviceItem[] Items { get; set; } = []; }
public class TSectionsGroup { public int Id { get; set; } public int Number { get; set; } public int ComputerId { get; set; } public string Name { get; set; } = ""; public TSection[] Items { get; set; } = []; }
public class TAccessZone { public int Id { get; set; } public string Name { get; set; } = ""; }
public class TEntryPoint { public int Id { get; set; } public string Name { get; set; } = ""; public int EnterAccessZoneId { get; set; } public int ExitAccessZoneId { get; set; } public int[] Readers { get; set; } = []; }
public class TEvent
{
    public int Id { get; set; }
    public string EventId { get; set; } = "";
    public int EventTypeId { get; set; }
    public DateTime EventDate { get; set; }
    public string Description { get; set; } = "";
    public string CardNo { get; set; } = "";
    public int PersonId { get; set; }
    public int ItemId { get; set; }
    public string ItemType { get; set; } = "";
    public int SectionId { get; set; }
    public int ReaderId { get; set; }
}
public class TPersonData
{
    public int Id { get; set; }
    public string LastName { get; set; } = "";
    public string FirstName { get; set; } = "";
    public string MiddleName { get; set; } = "";
    public string TabNum { get; set; } = "";
    public int AccessLevelId { get; set; }
    public int Status { get; set; }
    public bool IsInBlackList { get; set; }
}
public class TKeyData
{
    public int Id { get; set; }
    public string Code { get; set; } = "";
    public int CodeType { get; set; }
    public int AdditionalCodeType { get; set; }
    public string AdditionalCode { get; set; } = "";
    public int PersonId { get; set; }
    public int AccessLevelId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public bool IsBlocked { get; set; }
}
public class TAccessLevelItem { public int Id { get; set; } public int ItemId { get; set; } public string ItemType { get; set; } = ""; public int TimeWindowId { get; set; } public int Rights { get; set; } }
public class TAccessLevel { public int Id { get; set; } public string Name { get; set; } = ""; public TAccessLevelItem[] Items { get; set; } = []; }
public class TTimeInterval { public int Id { get; set; } public int TimeWindowId { get; set; } public DateTime StartTime { get; set; } public DateTime EndTime { get; set; } public bool IsEnterActivity { get; set; } public bool IsExitActivity { get; set; } public bool[] Days { get; set; } = []; }
public class TTimeWindow { public int Id { get; set; } public string Name { get; set; } = ""; public byte[] Calendar { get; set; } = []; public TTimeInterval[] TimeIntervals { get; set; } = []; }
