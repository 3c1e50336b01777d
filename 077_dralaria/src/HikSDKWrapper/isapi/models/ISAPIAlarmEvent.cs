using System;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

/// <summary>
/// Base fields shared by every alarm push; derived types add the payload object keyed by event
/// type.
/// </summary>
class ISAPIAlarmEvent
{
    [JsonPropertyName("ipAddress")]
    internal string DeviceIP { get; set; }

    [JsonPropertyName("portNo")]
    internal int DevicePort { get; set; }

    [JsonPropertyName("channelID")]
    internal int ChannelID { get; set; }

    /// <summary>
    /// This binds through System.Text.Json's ISO 8601 DateTime parsing, and any timezone offset is
    /// converted as that parser decides.
    /// </summary>
    [JsonPropertyName("dateTime")]
    internal DateTime EventDateTime { get; set; }

    [JsonPropertyName("activePostCount")]
    internal int ActivePostCount { get; set; }

    [JsonPropertyName("eventType")]
    internal string EventType { get; set; }

    [JsonPropertyName("eventState")]
    internal string EventState { get; set; }

    [JsonPropertyName("eventDescription")]
    internal string EventDescription { get; set; }
}

/// <summary>
/// Temperature payload, read from the "FaceTemperatureMeasurementEvent" key.
/// </summary>
class ISAPIFaceTemperatureMeasurementEvent : ISAPIAlarmEvent
{
    [JsonPropertyName("FaceTemperatureMeasurementEvent")]
    internal FaceTemperatureMeasurementData Data { get; set; }
}

/// <summary>
/// Access payload, read from the "AccessControllerEvent" key.
/// </summary>
class ISAPIAccessControllerEvent : ISAPIAlarmEvent
{
    [JsonPropertyName("AccessControllerEvent")]
    internal AccessControllerEventData Data { get; set; }
}

/// <summary>
/// These members are internal with no JsonInclude, so System.Text.Json's default options skip them,
/// and this holds for every internal property in this file.
/// </summary>
class RegionCoordinates
{
    [JsonPropertyName("positionX")]
    internal int X { get; set; }

    [JsonPropertyName("positionY")]
    internal int Y { get; set; }
}

class FaceTemperatureMeasurementData
{
    [JsonPropertyName("deviceName")]
    internal string DeviceName { get; set; }

    [JsonPropertyName("serialNo")]
    internal int DeviceSerial { get; set; }

    [JsonPropertyName("thermometryUnit")]
    internal string ThermometryUnit { get; set; }

    [JsonPropertyName("currTemperature")]
    internal float Temperature { get; set; }

    /// <summary>
    /// The JSON key is spelled "isAbnomalTemperature", and it must stay that way to match the
    /// device.
    /// </summary>
    [JsonPropertyName("isAbnomalTemperature")]
    internal bool IsAbnormal { get; set; }

    [JsonPropertyName("RegionCoordinates")]
    internal RegionCoordinates Coordinates { get; set; }

    [JsonPropertyName("mask")]
    internal string Mask { get; set; }

    [JsonPropertyName("picturesNumber")]
    internal int PicturesCount { get; set; }
}

class AccessControllerEventData
{
    [JsonPropertyName("deviceName")]
    internal string DeviceName { get; set; }

    /// <summary>
    /// Enum values bind as numbers unless a string enum converter is configured.
    /// </summary>
    [JsonPropertyName("majorEventType")]
    internal SDKLogMajorTypesEnum MajorEventType { get; set; }

    [JsonPropertyName("subEventType")]
    internal uint SubEventType { get; set; }

    [JsonPropertyName("cardNo")]
    internal string Card { get; set; }

    [JsonPropertyName("cardType")]
    internal CardTypesEnum CardType { get; set; }

    [JsonPropertyName("name")]
    internal string EmployeeName { get; set; }

    [JsonPropertyName("reportChannel")]
    internal int ReportChannel { get; set; }

    [JsonPropertyName("cardReaderKind")]
    internal CardReaderTypesEnum CardReaderKind { get; set; }

    [JsonPropertyName("cardReaderNo")]
    internal uint CardReaderNumber { get; set; }

    [JsonPropertyName("verifyNo")]
    internal int VerifyNumber { get; set; }

    [JsonPropertyName("employeeNoString")]
    internal string EmployeeNumber { get; set; }

    [JsonPropertyName("doorNo")]
    internal uint DoorNumber { get; set; }

    [JsonPropertyName("alarmInNo")]
    internal uint AlarmInNumber { get; set; }

    [JsonPropertyName("alarmOutNo")]
    internal uint AlarmOutNumber { get; set; }

    [JsonPropertyName("caseSensorNo")]
    internal uint CaseSensorNumber { get; set; }

    [JsonPropertyName("serialNo")]
    internal int DeviceSerial { get; set; }

    [JsonPropertyName("currentVerifyMode")]
    internal string CurrentVerifyMode { get; set; }

    [JsonPropertyName("currentEvent")]
    internal bool IsCurrentEvent { get; set; }

    [JsonPropertyName("thermometryUnit")]
    internal string ThermometryUnit { get; set; }

    [JsonPropertyName("currTemperature")]
    internal float Temperature { get; set; }

    /// <summary>
    /// This property has no JsonPropertyName, so it would bind to a key named exactly as the
    /// property.
    /// </summary>
    internal int BodyMaxTemperatureValue { get; set; }

    [JsonPropertyName("isAbnomalTemperature")]
    internal bool IsAbnormal { get; set; }

    [JsonPropertyName("RegionCoordinates")]
    internal RegionCoordinates Coordinates { get; set; }

    [JsonPropertyName("mask")]
    internal string Mask { get; set; }

    [JsonPropertyName("frontSerialNo")]
    internal int FrontSerialNumber { get; set; }

    /// <summary>
    /// This is nullable so that a missing attendanceStatus stays null rather than falling back to
    /// the first enum value.
    /// </summary>
    [JsonPropertyName("attendanceStatus")]
    internal ISAPIAttendanceStatus? AttendanceStatus { get; set; }

    [JsonPropertyName("statusValue")]
    internal int StatusValue { get; set; }

    [JsonPropertyName("picturesNumber")]
    internal int PicturesNumber { get; set; }
}
