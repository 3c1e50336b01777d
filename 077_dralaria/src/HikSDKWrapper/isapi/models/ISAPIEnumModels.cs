/*
 * Defines the enums used in the device's ISAPI models. Each one except StatusCodes is tied by a
 * JsonConverter attribute to EnumMemberJsonConverter. Each of their members carries an EnumMember
 * value, the DataContract way of naming a member's serialized text, so a C# name may differ from
 * its wire string, as ByOrganization does from byOrg. Numeric values follow the usual enum rule:
 * they count up from zero in declaration order unless a member sets its own.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using HikSDKWrapper.utils;

namespace HikSDKWrapper.isapi.models;

/// <summary>
/// Renaming a member leaves its EnumMember text unchanged. Reordering members changes the numbers
/// of those without an explicit value, which matters wherever a value is stored or cast as an
/// integer.
/// </summary>
[JsonConverter(typeof(EnumMemberJsonConverter<ISAPIAttendanceStatus>))]
public enum ISAPIAttendanceStatus
{
    [EnumMember(Value = "checkIn")] CheckIn,
    [EnumMember(Value = "checkOut")] CheckOut,
    [EnumMember(Value = "breakIn")] BreakIn,
    [EnumMember(Value = "breakOut")] BreakOut,
    [EnumMember(Value = "overtimeIn")] OvertimeIn,
    [EnumMember(Value = "overtimeOut")] OvertimeOut
}

[JsonConverter(typeof(EnumMemberJsonConverter<Gender>))]
public enum Gender
{
    [EnumMember(Value = "male")] Male,
    [EnumMember(Value = "Female")] Female,
    [EnumMember(Value = "Unknown")] Unknown,
}

[JsonConverter(typeof(EnumMemberJsonConverter<UserVerifyMode>))]
public enum UserVerifyMode
{
    [EnumMember(Value = "")] Default,
    [EnumMember(Value = "card")] Card,
    [EnumMember(Value = "cardAndPw")] CardAndPassword,
    /// <summary>
    /// The explicit 4 restarts the count. Default is 0, Card 1, CardAndPassword 2 and this member
    /// 4; Fingerprint is then 5, and so on up to CardOrFingerprintOrPassword at 27. No member has
    /// the value 3, so casting 3 to this type gives an unnamed value.
    /// </summary>
    [EnumMember(Value = "cardOrPw")] CardOrPassword = 4,
    [EnumMember(Value = "fp")] Fingerprint,
    [EnumMember(Value = "fpAndPw")] FingerprintAndPassword,
    [EnumMember(Value = "fpOrCard")] FingerprintOrCard,
    [EnumMember(Value = "fpAndCard")] FingerprintAndCard,
    [EnumMember(Value = "fpAndCardAndPw")] FingerprintAndCardAndPassword,
    [EnumMember(Value = "faceOrFpOrCardOrPw")] FaceOrFingerprintOrCardOrPassword,
    [EnumMember(Value = "faceAndFp")] FaceAndFingerprint,
    [EnumMember(Value = "faceAndPw")] FaceAndPassword,
    [EnumMember(Value = "faceAndCard")] FaceAndCard,
    [EnumMember(Value = "face")] Face,
    [EnumMember(Value = "employeeNoAndPw")] EmployeeNoAndPw,
    [EnumMember(Value = "fpOrPw")] FingerprintOrPassword,
    [EnumMember(Value = "employeeNoAndFp")] EmployeeNoAndFingerprint,
    [EnumMember(Value = "employeeNoAndFpAndPw")] EmployeeNoAndFingerprintAndPassword,
    [EnumMember(Value = "faceAndFpAndCard")] FaceAndFingerprintAndCard,
    [EnumMember(Value = "faceAndPwAndFp")] FaceAndPasswordAndFingerprint,
    [EnumMember(Value = "employeeNoAndFace")] EmployeeNoAndFace,
    [EnumMember(Value = "faceOrfaceAndCard")] FaceOrFaceAndCard,
    [EnumMember(Value = "fpOrface")] FingerprintOrFace,
    [EnumMember(Value = "cardOrfaceOrPw")] CardOrFaceOrPassword,
    [EnumMember(Value = "cardOrFace")] CardOrFace,
    [EnumMember(Value = "cardOrFaceOrFp")] CardOrFaceOrFingerprint,
    [EnumMember(Value = "cardOrFpOrPw")] CardOrFingerprintOrPassword,
}

[JsonConverter(typeof(EnumMemberJsonConverter<LocalUiUserType>))]
public enum LocalUiUserType
{
    [EnumMember(Value = "admin")] Admin,
    [EnumMember(Value = "operator")] Operator,
    [EnumMember(Value = "viewer")] Viewer,
}

[JsonConverter(typeof(EnumMemberJsonConverter<UserType>))]
public enum UserType
{
    [EnumMember(Value = "normal")] Normal,
    [EnumMember(Value = "visitor")] Visitor,
    [EnumMember(Value = "blackList")] BlackList,
}

[JsonConverter(typeof(EnumMemberJsonConverter<TimeType>))]
public enum TimeType
{
    [EnumMember(Value = "local")] Local,
    [EnumMember(Value = "UTC")] UTC,
}

[JsonConverter(typeof(EnumMemberJsonConverter<OperationType>))]
public enum OperationType
{
    [EnumMember(Value = "byTerminal")] ByTerminal,
    [EnumMember(Value = "byOrg")] ByOrganization,
    [EnumMember(Value = "byTerminalOrg")] ByTerminalOrganization,
}

[JsonConverter(typeof(EnumMemberJsonConverter<SearchStatus>))]
public enum SearchStatus
{
    [EnumMember(Value = "OK")] Ok,
    /// <summary>
    /// This text contains a space, which no C# identifier can hold, so only the EnumMember value
    /// carries it.
    /// </summary>
    [EnumMember(Value = "NO MATCH")] NoMatch,
    [EnumMember(Value = "MORE")] More,
}

[JsonConverter(typeof(EnumMemberJsonConverter<FingerType>))]
public enum FingerType
{
    [EnumMember(Value = "normalFP")] Normal,
    [EnumMember(Value = "hijackFP")] Hijack,
    [EnumMember(Value = "patrolFP")] Patrol,
    [EnumMember(Value = "superFP")] Super,
    [EnumMember(Value = "dismissingFP")] Dismissing
}

[JsonConverter(typeof(EnumMemberJsonConverter<FingerSearchStatus>))]
public enum FingerSearchStatus
{
    /// <summary>
    /// Its OK text matches SearchStatus.Ok, but the two are separate types, so a value of one
    /// cannot be assigned to the other without a cast.
    /// </summary>
    [EnumMember(Value = "OK")] Ok,
    [EnumMember(Value = "NoFP")] NoFP,
}

[JsonConverter(typeof(EnumMemberJsonConverter<LibAttribute>))]
public enum LibAttribute
{
    [EnumMember(Value = "general")] General,
    [EnumMember(Value = "blackList")] BlackList,
    [EnumMember(Value = "VIP")] VIP,
    [EnumMember(Value = "passerby")] Passerby,
}

[JsonConverter(typeof(EnumMemberJsonConverter<LibArmingType>))]
public enum LibArmingType
{
    [EnumMember(Value = "armingLib")] ArmingLib,
    [EnumMember(Value = "nonArmingLib")] NonArmingLib,
}

/// <summary>
/// Unlike the enums above, it has no JsonConverter attribute and no EnumMember values, so its JSON
/// form depends on the serializer options in use. DEFAULT is 0 and REBOOT_REQUIRED is 7.
/// </summary>
public enum StatusCodes
{
    DEFAULT,
    OK,
    DEVICE_BUSY,
    DEVICE_ERROR,
    BAD_OPERATION,
    BAD_FORMAT,
    BAD_CONTENT,
    REBOOT_REQUIRED
}
