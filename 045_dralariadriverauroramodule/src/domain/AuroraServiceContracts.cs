/*
 * Declares WCF data contracts. DataContractSerializer maps the service's replies onto these types
 * only when each Name and Namespace matches the service's XML. AuroraTransaction carries eight
 * members. The other classes derive from AuroraErrorDataContractBase and add no members of their
 * own, and the enums declare no values. Every class is partial, so further members can be added in
 * another file.
 */
using System.Runtime.Serialization;

namespace dralaria.driver.aurora.module.domain;

// Data contracts of the server's web service that the generated client names and the first commit
// lacks. Only AuroraTransaction is read by the driver (TransactionComparer, the transaction report and
// the UDP events carry its fields); the others stand in the operations' signatures alone.

/// <summary>
/// One entry of the server's transaction log, as the transaction report returns it.
/// </summary>
[DataContract(Name = "AuroraTransaction", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraTransaction
{
    /// <summary>
    /// With no Name given, each DataMember's element name is the property name; the properties are
    /// listed alphabetically, which is also the serializer's default order when no Order is set.
    /// </summary>
    [DataMember] public string AccessControlUnit { get; set; }
    [DataMember] public string CredentialNumber { get; set; }
    /// <summary>
    /// AuroraService treats this as the server's local time: it compares it with report bounds in
    /// the server's zone and converts it to the machine's zone only when raising the event.
    /// </summary>
    [DataMember] public DateTime Date { get; set; }
    /// <summary>
    /// Raise matches Device against reader names, then against door names, to choose the unit that
    /// raises the event.
    /// </summary>
    [DataMember] public string Device { get; set; }
    [DataMember] public bool IsAlarm { get; set; }
    [DataMember] public string Person { get; set; }
    [DataMember] public string Site { get; set; }
    /// <summary>
    /// Raise maps a Type starting with Access Granted or Access Denied, ignoring case, to the
    /// access events; any other value gives a plain transaction event.
    /// </summary>
    [DataMember] public string Type { get; set; }
}

[DataContract(Name = "ServiceError", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class ServiceError : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraRegistration", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraRegistration : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraDatabaseInformation", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraDatabaseInformation : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraImage", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraImage : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraPersonImages", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraPersonImages : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraPersonSearchCriteria", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraPersonSearchCriteria : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraWeekdayTimePeriod", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraWeekdayTimePeriod : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraHolidayTimePeriod", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraHolidayTimePeriod : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraScheduleDefaultOffTime", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraScheduleDefaultOffTime : AuroraErrorDataContractBase { }

[DataContract(Name = "AuroraScheduleHolidayDefaultOffTime", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraScheduleHolidayDefaultOffTime : AuroraErrorDataContractBase { }

/// <summary>
/// The enum contracts use the Aurora_Web_Service_Enums namespace, unlike the classes above.
/// </summary>
[DataContract(Name = "ElevatorBankActions", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
public enum ElevatorBankActions { }

[DataContract(Name = "FloorActions", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
public enum FloorActions { }

[DataContract(Name = "FloorStatus", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
public enum FloorStatus { }

[DataContract(Name = "FloorStatusReason", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
public enum FloorStatusReason { }

[DataContract(Name = "FloorAlarmStatus", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
public enum FloorAlarmStatus { }
