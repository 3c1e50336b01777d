/*
 * Gives the JSON shapes of device alarm events. A base type holds the fields that events share:
 * address, port, channel, time, active post count, type, state and description. Two subtypes each
 * add one nested payload, either face temperature data or access controller data. Both payloads
 * carry temperature, abnormal flag, region and mask fields under the same keys. The access payload
 * also adds card, reader, door, alarm, verify and attendance fields, several of them typed as
 * enums. These classes have no access modifier, so they are internal to the assembly.
 */
using System;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

class ISAPIAlarmEvent
{
    [JsonPropertyName("ipAddress")]
    public string DeviceIP { get; set; }

    [JsonPropertyName("portNo")]
    public int DevicePort { get; set; }

    [JsonPropertyName("channelID")]
    public int ChannelID { get; set; }

    /// <summary>
    /// The default System.Text.Json converter reads DateTime only from ISO 8601 text, so any other
    /// date format makes deserialization throw.
    /// </summary>
    [JsonPropertyName("dateTime")]
    public DateTime EventDateTime { get; set; }

    [JsonPropertyName("activePostCount")]
    public int ActivePostCount { get; set; }

    [JsonPropertyName("eventType")]
    public string EventType { get; set; }

    [JsonPropertyName("eventState")]
    public string EventState { get; set; }

    [JsonPropertyName("eventDescription")]
    public string EventDescription { get; set; }
}

/// <summary>
/// The extra object sits under the FaceTemperatureMeasurementEvent key; the base type ignores that
/// key, so the reply has to be read as this subtype to fill Data.
/// </summary>
class ISAPIFaceTemperatureMeasurementEvent : ISAPIAlarmEvent
{
    [JsonPropertyName("FaceTemperatureMeasurementEvent")]
    public FaceTemperatureMeasurementData Data { get; set; }
}

/// <summary>
/// The AccessControllerEvent object is filled only when the reply is read as this subtype; the base
/// type skips the key as unknown.
/// </summary>
class ISAPIAccessControllerEvent : ISAPIAlarmEvent
{
    [JsonPropertyName("AccessControllerEvent")]
    public AccessControllerEventData Data { get; set; }
}

/// <summary>
/// Both coordinates are ints, so a fractional JSON number such as 12.5 makes deserialization throw.
/// </summary>
class RegionCoordinates
{
    [JsonPropertyName("positionX")]
    public int X { get; set; }

    [JsonPropertyName("positionY")]
    public int Y { get; set; }
}

class FaceTemperatureMeasurementData
{
    [JsonPropertyName("deviceName")]
    public string DeviceName { get; set; }

    [JsonPropertyName("serialNo")]
    public int DeviceSerial { get; set; }

    [JsonPropertyName("thermometryUnit")]
    public string ThermometryUnit { get; set; }

    [JsonPropertyName("currTemperature")]
    public float Temperature { get; set; }

    /// <summary>
    /// The key string has to match the incoming text letter for letter; if it differs, IsAbnormal
    /// silently stays false.
    /// </summary>
    [JsonPropertyName("isAbnomalTemperature")]
    public bool IsAbnormal { get; set; }

    [JsonPropertyName("RegionCoordinates")]
    public RegionCoordinates Coordinates { get; set; }

    [JsonPropertyName("mask")]
    public string Mask { get; set; }

    [JsonPropertyName("picturesNumber")]
    public int PicturesCount { get; set; }
}

class AccessControllerEventData
{
    [JsonPropertyName("deviceName")]
    public string DeviceName { get; set; }

    /// <summary>
    /// Without a string enum converter in the serializer options, the JSON must give the numeric
    /// value; any integer is accepted even when the enum has no member for it.
    /// </summary>
    [JsonPropertyName("majorEventType")]
    public SDKLogMajorTypesEnum MajorEventType { get; set; }

    [JsonPropertyName("subEventType")]
    public uint SubEventType { get; set; }

    [JsonPropertyName("cardNo")]
    public string Card { get; set; }

    [JsonPropertyName("cardType")]
    public CardTypesEnum CardType { get; set; }

    [JsonPropertyName("name")]
    public string EmployeeName { get; set; }

    [JsonPropertyName("reportChannel")]
    public int ReportChannel { get; set; }

    [JsonPropertyName("cardReaderKind")]
    public CardReaderTypesEnum CardReaderKind { get; set; }

    [JsonPropertyName("cardReaderNo")]
    public uint CardReaderNumber { get; set; }

    [JsonPropertyName("verifyNo")]
    public int VerifyNumber { get; set; }

    [JsonPropertyName("employeeNoString")]
    public string EmployeeNumber { get; set; }

    [JsonPropertyName("doorNo")]
    public uint DoorNumber { get; set; }

    [JsonPropertyName("alarmInNo")]
    public uint AlarmInNumber { get; set; }

    [JsonPropertyName("alarmOutNo")]
    public uint AlarmOutNumber { get; set; }

    [JsonPropertyName("caseSensorNo")]
    public uint CaseSensorNumber { get; set; }

    [JsonPropertyName("serialNo")]
    public int DeviceSerial { get; set; }

    [JsonPropertyName("currentVerifyMode")]
    public string CurrentVerifyMode { get; set; }

    [JsonPropertyName("currentEvent")]
    public bool IsCurrentEvent { get; set; }

    [JsonPropertyName("thermometryUnit")]
    public string ThermometryUnit { get; set; }

    [JsonPropertyName("currTemperature")]
    public float Temperature { get; set; }

    /// <summary>
    /// Has no JsonPropertyName, so it binds only to a key named BodyMaxTemperatureValue, matched
    /// case-sensitively unless the options say otherwise.
    /// </summary>
    public int BodyMaxTemperatureValue { get; set; }

    [JsonPropertyName("isAbnomalTemperature")]
    public bool IsAbnormal { get; set; }

    [JsonPropertyName("RegionCoordinates")]
    public RegionCoordinates Coordinates { get; set; }

    [JsonPropertyName("mask")]
    public string Mask { get; set; }

    [JsonPropertyName("frontSerialNo")]
    public int FrontSerialNumber { get; set; }

    /// <summary>
    /// Nullable, so a missing or null attendanceStatus stays null instead of taking the enum's zero
    /// value.
    /// </summary>
    [JsonPropertyName("attendanceStatus")]
    public ISAPIAttendanceStatus? AttendanceStatus { get; set; }

    [JsonPropertyName("statusValue")]
    public int StatusValue { get; set; }

    [JsonPropertyName("picturesNumber")]
    public int PicturesNumber { get; set; }
}
