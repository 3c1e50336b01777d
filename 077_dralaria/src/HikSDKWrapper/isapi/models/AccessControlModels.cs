/*
 * JSON shapes for users, cards, fingerprints, access schedules and face libraries, serialized with
 * System.Text.Json. Each property's JSON name is fixed by its attribute and keeps the device's own
 * casing, such as "Valid", "RightPlan" and "FDID" next to camel-case names, so renaming a C#
 * property never changes the payload. Optional members marked WhenWritingNull are left out of the
 * JSON when null, while lists and strings default to empty values and are therefore always
 * written.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

// The access-control and face-library records that the wrappers beside this file carry, with the
// members their callers set and read.

public class UserInfo
{
    [JsonPropertyName("employeeNo")]
    public string EmployeeNo { get; set; } = string.Empty;

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("userType")]
    public UserType UserType { get; set; }

    /// <summary>
    /// Defaults to a new EffectivePeriod, so a user built without one still sends a Valid object
    /// rather than null.
    /// </summary>
    [JsonPropertyName("Valid")]
    public EffectivePeriod Valid { get; set; } = new();

    [JsonPropertyName("doorRight")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? DoorRight { get; set; }

    /// <summary>
    /// An empty RightPlan is written as an empty array, not omitted.
    /// </summary>
    [JsonPropertyName("RightPlan")]
    public List<RightPlanItem> RightPlan { get; set; } = [];

    [JsonPropertyName("userVerifyMode")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public UserVerifyMode? UserVerifyMode { get; set; }

    [JsonPropertyName("password")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Password { get; set; }
}

public class RightPlanItem
{
    [JsonPropertyName("doorNo")]
    public int DoorNo { get; set; }

    [JsonPropertyName("planTemplateNo")]
    public string PlanTemplateNo { get; set; } = string.Empty;
}

/// <summary>
/// In search conditions only EmployeeNoList is optional; when null the key is absent from the
/// request, when empty it is sent as an empty array.
/// </summary>
public class UserInfoSearchCond
{
    [JsonPropertyName("searchID")]
    public string SearchID { get; set; } = string.Empty;

    [JsonPropertyName("searchResultPosition")]
    public int SearchResultPosition { get; set; }

    [JsonPropertyName("maxResults")]
    public int MaxResults { get; set; }

    [JsonPropertyName("EmployeeNoList")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<EmployeeNoItem>? EmployeeNoList { get; set; }
}

/// <summary>
/// Pairs a DeletingMode that is always written with an employee list that is omitted when null.
/// </summary>
public class UserInfoDetail
{
    [JsonPropertyName("mode")]
    public DeletingMode Mode { get; set; }

    [JsonPropertyName("EmployeeNoList")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<EmployeeNoItem>? EmployeeNoList { get; set; }
}

public class CardInfo
{
    [JsonPropertyName("employeeNo")]
    public string EmployeeNo { get; set; } = string.Empty;

    [JsonPropertyName("cardNo")]
    public string CardNo { get; set; } = string.Empty;

    [JsonPropertyName("cardType")]
    public CardType CardType { get; set; }
}

public class CardInfoSearchCond
{
    [JsonPropertyName("searchID")]
    public string SearchID { get; set; } = string.Empty;

    [JsonPropertyName("searchResultPosition")]
    public int SearchResultPosition { get; set; }

    [JsonPropertyName("maxResults")]
    public int MaxResults { get; set; }

    [JsonPropertyName("EmployeeNoList")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<EmployeeNoItem>? EmployeeNoList { get; set; }
}

public class FingerPrintCond
{
    [JsonPropertyName("searchID")]
    public string SearchID { get; set; } = string.Empty;

    [JsonPropertyName("employeeNo")]
    public string EmployeeNo { get; set; } = string.Empty;
}

public class CardReaderAntiSneakCfg
{
    [JsonPropertyName("enable")]
    public bool Enable { get; set; }

    [JsonPropertyName("followUpCardReader")]
    public List<int> FollowUpCardReader { get; set; } = [];
}

public class UserRightPlanTemplate
{
    [JsonPropertyName("enable")]
    public bool Enable { get; set; }

    [JsonPropertyName("templateName")]
    public string TemplateName { get; set; } = string.Empty;

    [JsonPropertyName("weekPlanNo")]
    public int WeekPlanNo { get; set; }
}

public class UserRightWeekPlanCfg
{
    [JsonPropertyName("enable")]
    public bool Enable { get; set; }

    [JsonPropertyName("WeekPlanCfg")]
    public List<WeekPlanItem> WeekPlanCfg { get; set; } = [];
}

public class WeekPlanItem
{
    /// <summary>
    /// Week uses System.DayOfWeek, whose values run from Sunday as 0 to Saturday as 6.
    /// </summary>
    [JsonPropertyName("week")]
    public DayOfWeek Week { get; set; }

    [JsonPropertyName("id")]
    public int Id { get; set; }

    [JsonPropertyName("enable")]
    public bool Enable { get; set; }

    /// <summary>
    /// Required, so code creating a WeekPlanItem must set TimeSegment, and System.Text.Json rejects
    /// an item whose JSON lacks it.
    /// </summary>
    [JsonPropertyName("TimeSegment")]
    public required TimeSegment TimeSegment { get; set; }
}

public class FaceLibrary
{
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("faceLibType")]
    public FaceLibType FaceLibType { get; set; }
}

/// <summary>
/// Inherits name and faceLibType from FaceLibrary and adds FDID, so all three are written for a
/// FaceLibBaseInfo.
/// </summary>
public class FaceLibBaseInfo : FaceLibrary
{
    [JsonPropertyName("FDID")]
    public string FDID { get; set; } = string.Empty;
}

public class FaceRecord
{
    [JsonPropertyName("faceLibType")]
    public FaceLibType FaceLibType { get; set; }

    [JsonPropertyName("FDID")]
    public string FDID { get; set; } = string.Empty;

    [JsonPropertyName("FPID")]
    public string FPID { get; set; } = string.Empty;

    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// BornTime is a plain string; no date parsing or formatting happens here, so its format is
    /// whatever the caller puts in.
    /// </summary>
    [JsonPropertyName("bornTime")]
    public string BornTime { get; set; } = string.Empty;
}

/// <summary>
/// FDID and FPID default to empty strings and, having no ignore condition, are always sent, empty
/// or not.
/// </summary>
public class SearchFaceRecordCond
{
    [JsonPropertyName("searchResultPosition")]
    public int SearchResultPosition { get; set; }

    [JsonPropertyName("maxResults")]
    public int MaxResults { get; set; }

    [JsonPropertyName("faceLibType")]
    public FaceLibType FaceLibType { get; set; }

    [JsonPropertyName("FDID")]
    public string FDID { get; set; } = string.Empty;

    [JsonPropertyName("FPID")]
    public string FPID { get; set; } = string.Empty;
}
