// The service's data contracts that the generated client names and no other file holds, with the
// members the driver reads and sets.
using System.Runtime.Serialization;

namespace GXWCF2
{
    /// <summary>
    /// Name and Namespace fix the XML identity this type serializes under, so they must stay equal
    /// to the service's contract for a logon to be read on either side; renaming the class itself
    /// changes nothing on the wire.
    /// </summary>
    [DataContract(Name = "Logon", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public class Logon
    {
        [DataMember] public int LogonType { get; set; }
        /// <summary>
        /// Both strings start empty rather than null, so a Logon built without setting them still
        /// serializes them as values.
        /// </summary>
        [DataMember] public string Password { get; set; } = "";
        [DataMember] public string UserName { get; set; } = "";
    }

    [DataContract(Name = "DeviceName", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public class DeviceName
    {
        [DataMember] public long ID { get; set; }
        [DataMember] public string Name1 { get; set; } = "";
    }

    [DataContract(Name = "DeviceNames", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public class DeviceNames
    {
        /// <summary>
        /// Nullable because a reply may carry no list; callers have to check for null before
        /// enumerating.
        /// </summary>
        [DataMember] public DeviceName[]? RecordData { get; set; }
    }

    /// <summary>
    /// Declares no data members, so any content the service sends inside it is dropped on read.
    /// </summary>
    [DataContract(Name = "ReportDataCollection", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public class ReportDataCollection
    {
    }

    [DataContract(Name = "MC_ZONE_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_ZONE_CONTROL
    {
    }

    [DataContract(Name = "MC_ZONE_TYPE", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_ZONE_TYPE
    {
    }
}

namespace GXSV
{
    [DataContract(Name = "CImageData", Namespace = "http://schemas.datacontract.org/2004/07/GXSV")]
    public class CImageData
    {
    }

    [DataContract(Name = "EventWindowInformation", Namespace = "http://schemas.datacontract.org/2004/07/GXSV")]
    public class EventWindowInformation
    {
    }
}
