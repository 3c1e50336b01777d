/*
 * Defines the enumerations used by the Elsys API models. Each member carries an XmlEnum attribute,
 * so XmlSerializer reads and writes that text instead of the member name. Most sets use numeric
 * text equal to the member's integer value. ChangeActions, ChangeTypes, MBNetTypes and XBTypes use
 * word text instead. Renaming a member leaves the XML unchanged, but deserialization fails on any
 * text that no member maps, so a new device code needs its own member.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

/// <summary>
/// NotStarted to StartedErr take the implicit values 0 to 2, which match their text. Codes 3 and 4
/// have no member, and FinishedErr is pinned to 5 so its integer and its text agree.
/// </summary>
public enum CmdStatuses
{
    [XmlEnum("0")]
    NotStarted,
    [XmlEnum("1")]
    Started,
    [XmlEnum("2")]
    StartedErr,
    [XmlEnum("5")]
    FinishedErr = 5,
    [XmlEnum("6")]
    FinishedOK = 6,
}

/// <summary>
/// The text equals each member's name, so the XML carries the word, for example AddCard. The
/// explicit numbers 0 to 43 are the integer form, used when a value is cast.
/// </summary>
public enum ChangeActions
{
    [XmlEnum("DelAllCards")]
    DelAllCards = 0,
    [XmlEnum("DelAllAL")]
    DelAllAL = 1,
    [XmlEnum("DelAllTB")]
    DelAllTB = 2,
    [XmlEnum("DelAllHolidays")]
    DelAllHolidays = 3,

    [XmlEnum("AddCard")]
    AddCard = 4,
    [XmlEnum("AddAL")]
    AddAL = 5,
    [XmlEnum("AddTB")]
    AddTB = 6,
    [XmlEnum("AddHolidays")]
    AddHolidays = 7,
    [XmlEnum("DelAL")]
    DelAL = 8,
    [XmlEnum("DelCard")]
    DelCard = 9,
    [XmlEnum("UpdCard")]
    UpdCard = 10,
    [XmlEnum("DelTB")]
    DelTB = 11,
    [XmlEnum("UpdTB")]
    UpdTB = 12,
    [XmlEnum("UpdHolidays")]
    UpdHolidays = 13,
    [XmlEnum("UpdAL")]
    UpdAL = 14,
    [XmlEnum("InitDevice")]
    InitDevice = 15,
    [XmlEnum("InitCUAPB")]
    InitCUAPB = 16,
    [XmlEnum("DeleteAllOPSUsers")]
    DeleteAllOPSUsers = 17,
    [XmlEnum("AddOPSUsers")]
    AddOPSUsers = 18,
    [XmlEnum("InitMNAPB")]
    InitMNAPB = 19,
    [XmlEnum("DeleteAllMNCards")]
    DeleteAllMNCards = 20,
    [XmlEnum("AddMNCards")]
    AddMNCards = 21,
    [XmlEnum("ClearOPS")]
    ClearOPS = 22,
    [XmlEnum("AddParts")]
    AddParts = 23,
    [XmlEnum("AddPartGroups")]
    AddPartGroups = 24,
    [XmlEnum("AddReaders")]
    AddReaders = 25,
    [XmlEnum("AddPCNOuts")]
    AddPCNOuts = 26,
    [XmlEnum("AddPCNItems")]
    AddPCNItems = 27,
    [XmlEnum("AddOPSZones")]
    AddOPSZones = 28,
    [XmlEnum("AddPartGroupItems")]
    AddPartGroupItems = 29,
    [XmlEnum("AddIndDevs")]
    AddIndDevs = 30,
    [XmlEnum("AddIndDevItems")]
    AddIndDevItems = 31,
    [XmlEnum("AddWebDevices")]
    AddWebDevices = 32,
    [XmlEnum("ClearMNOPSUsersAndGroups")]
    ClearMNOPSUsersAndGroups = 33,
    [XmlEnum("AddMNOPSGroups")]
    AddMNOPSGroups = 34,
    [XmlEnum("AddMNOPSUsers")]
    AddMNOPSUsers = 35,
    [XmlEnum("ApplyOPS")]
    ApplyOPS = 36,
    [XmlEnum("ApplyMNOPSUsersAndGroups")]
    ApplyMNOPSUsersAndGroups = 37,
    [XmlEnum("DeleteMNOPSUsers")]
    DeleteMNOPSUsers = 38,
    [XmlEnum("UpdMNOPSUsers")]
    UpdMNOPSUsers = 39,
    [XmlEnum("DeleteMNOPSGroups")]
    DeleteMNOPSGroups = 40,
    [XmlEnum("UpdMNOPSGroup")]
    UpdMNOPSGroup = 41,
    [XmlEnum("DeleteCUOPSUsers")]
    DeleteCUOPSUsers = 42,
    [XmlEnum("UpdCUOPSUsers")]
    UpdCUOPSUsers = 43,
}

public enum ChangeTypes
{
    [XmlEnum("InitPersDB")]
    InitPersDB = 0,
    [XmlEnum("ChangePersDB")]
    ChangePersDB = 1,
    [XmlEnum("InitCU")]
    InitCU = 2,
    [XmlEnum("InitMN")]
    InitMN = 3,
    [XmlEnum("InitMNOPS")]
    InitMNOPS = 4,
    [XmlEnum("ChangeOPS")]
    ChangeOPS = 5,
}

/// <summary>
/// The numeric text equals the integer value, so Door is 3 both ways. Codes 3, 4, 10, 13, 19, 22,
/// 27, 28, 40 and 55 also appear in ItemTypes, sometimes under another name: 40 is NetGroup here
/// and Line there.
/// </summary>
public enum DevTypes
{
    [XmlEnum("0")]
    System = 0,
    [XmlEnum("3")]
    Door = 3,
    [XmlEnum("4")]
    Gate = 4,
    [XmlEnum("5")]
    CU = 5,
    [XmlEnum("10")]
    Out = 10,
    [XmlEnum("12")]
    Zone = 12,
    [XmlEnum("13")]
    Part = 13,
    [XmlEnum("19")]
    Reader = 19,
    [XmlEnum("22")]
    TurnStile = 22,
    [XmlEnum("26")]
    Reserved1 = 26,
    [XmlEnum("27")]
    PartGroup = 27,
    [XmlEnum("28")]
    MBNet = 28,
    [XmlEnum("40")]
    NetGroup = 40,
    [XmlEnum("55")]
    CommLine = 55,
    [XmlEnum("99999")]
    MNLocalPart = 99999,
}

/// <summary>
/// Every member has an explicit value equal to its text. Declaration order is not numeric order,
/// for example OPSReaders (1119) comes before OPSPCNOuts (1110) and OPSIndDevs (1105).
/// </summary>
public enum ItemTypes
{
    [XmlEnum("3")]
    Door = 3,
    [XmlEnum("4")]
    Gate = 4,
    [XmlEnum("5")]
    Device = 5,
    [XmlEnum("10")]
    Out = 10,
    [XmlEnum("12")]
    Inputs = 12,
    [XmlEnum("13")]
    Part = 13,
    [XmlEnum("19")]
    Reader = 19,
    [XmlEnum("22")]
    TurnStile = 22,
    [XmlEnum("27")]
    PartGroup = 27,
    [XmlEnum("28")]
    MBNet = 28,
    [XmlEnum("40")]
    Line = 40,
    [XmlEnum("55")]
    CommLine = 55,
    [XmlEnum("138")]
    OutGroup = 138,
    [XmlEnum("244")]
    LogFormula = 244,
    [XmlEnum("1000")]
    CmnSettings = 1000,
    [XmlEnum("1100")]
    OPSSettings = 1100,
    [XmlEnum("1101")]
    OPSLocalParts = 1101,
    [XmlEnum("1102")]
    OPSGlobalParts = 1102,
    [XmlEnum("1119")]
    OPSReaders = 1119,
    [XmlEnum("1110")]
    OPSPCNOuts = 1110,
    [XmlEnum("1105")]
    OPSIndDevs = 1105,
    [XmlEnum("1120")]
    WebDevices = 1120,
    [XmlEnum("1201")]
    InputCommon = 1201,
    [XmlEnum("1202")]
    Input2 = 1202,
    [XmlEnum("1203")]
    Input24 = 1203,
    [XmlEnum("1010")]
    PCNOuts = 1010,
    [XmlEnum("1020")]
    Interlocks = 1020,
    [XmlEnum("1028")]
    ProgServer = 1028,
    [XmlEnum("1030")]
    OutFormulas = 1030,
    [XmlEnum("1040")]
    PINCodes = 1040,
}

/// <summary>
/// PRO to NG400 take the implicit values 0 to 14, and 15 has no member. NG200 is pinned to 16, so
/// LKD2 through LKD150 continue at 17 to 22. Inserting a member above NG200 would shift the
/// integers away from their text.
/// </summary>
public enum MBTypes
{
    [XmlEnum("0")]
    PRO,
    [XmlEnum("1")]
    Standard,
    [XmlEnum("2")]
    Light,
    [XmlEnum("3")]
    PRO4,
    [XmlEnum("4")]
    IOMB,
    [XmlEnum("5")]
    Small,
    [XmlEnum("6")]
    Unknown,
    [XmlEnum("7")]
    MBAC,
    [XmlEnum("8")]
    RM,
    [XmlEnum("9")]
    NotUsed9,
    [XmlEnum("10")]
    AC2,
    [XmlEnum("11")]
    NotUsed11,
    [XmlEnum("12")]
    CP2,
    [XmlEnum("13")]
    NG800,
    [XmlEnum("14")]
    NG400,
    [XmlEnum("16")]
    NG200 = 16,
    [XmlEnum("17")]
    LKD2,
    [XmlEnum("18")]
    LKD4,
    [XmlEnum("19")]
    LKD6,
    [XmlEnum("20")]
    NGNFRS,
    [XmlEnum("21")]
    LKD75,
    [XmlEnum("22")]
    LKD150,
}

public enum MBNetTypes
{
    [XmlEnum("Master")]
    Master,
    [XmlEnum("Slave")]
    Slave,
    [XmlEnum("External")]
    External
}

/// <summary>
/// None is written as lowercase none, the only member here whose text differs from its name.
/// </summary>
public enum XBTypes
{
    [XmlEnum("none")]
    None,
    [XmlEnum("XB2")]
    XB2,
    [XmlEnum("XB8")]
    XB8,
    [XmlEnum("XB32")]
    XB32,
    [XmlEnum("XB64")]
    XB64,
    [XmlEnum("XB128")]
    XB128,
}

/// <summary>
/// Stored as a byte; the implicit values 0 to 4 match their text.
/// </summary>
public enum ZoneTypes : byte
{
    [XmlEnum("0")]
    Common, //Общая
    [XmlEnum("1")]
    Guard, //Режимная
    [XmlEnum("2")]
    Entry, //Входная
    [XmlEnum("3")]
    Volume, //Объемная
    [XmlEnum("4")]
    Hour24 //24-х часовая
}
