/*
 * Capability models for user records, read from JSON into UserCapabilitiesInfo. It nests the
 * search and delete condition specs, the validity and door-plan specs, and limits for individual
 * fields. RangeSpec, OptionsSpec, SupportFunction and the list specs declared here are shared with
 * the card capability models. Reference-type properties are non-nullable but neither required nor
 * given defaults, so a key missing from the payload leaves them null after a read. The int? and
 * bool? members are the only ones whose absence shows in their type.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models
{
    public class UserCapabilitiesInfo
    {
        [JsonPropertyName("supportFunction")]
        public SupportFunction SupportFunction { get; set; }

        [JsonPropertyName("UserInfoSearchCond")]
        public UserInfoSearchCondCapabilities UserInfoSearchCond { get; set; }

        [JsonPropertyName("UserInfoDelCond")]
        public UserInfoDelCondCapabilities UserInfoDelCond { get; set; }

        [JsonPropertyName("employeeNo")]
        public RangeSpec EmployeeNo { get; set; }

        [JsonPropertyName("name")]
        public RangeSpec Name { get; set; }

        [JsonPropertyName("userType")]
        public OptionsSpec UserType { get; set; }

        /// <summary>
        /// Kept as a raw string, not parsed to a bool or an enum, so the payload text passes
        /// through unchanged.
        /// </summary>
        [JsonPropertyName("closeDelayEnabled")]
        public string CloseDelayEnabled { get; set; }

        [JsonPropertyName("Valid")]
        public ValidSpec Valid { get; set; }

        [JsonPropertyName("maxBelongGroup")]
        public int? MaxBelongGroup { get; set; }

        [JsonPropertyName("belongGroup")]
        public RangeSpec BelongGroup { get; set; }

        [JsonPropertyName("password")]
        public RangeSpec Password { get; set; }

        [JsonPropertyName("doorRight")]
        public RangeSpec DoorRight { get; set; }

        [JsonPropertyName("RightPlan")]
        public RightPlanSpec RightPlan { get; set; }

        [JsonPropertyName("maxOpenDoorTime")]
        public RangeSpec MaxOpenDoorTime { get; set; }

        [JsonPropertyName("openDoorTime")]
        public RangeSpec OpenDoorTime { get; set; }

        [JsonPropertyName("roomNumber")]
        public RangeSpec RoomNumber { get; set; }

        [JsonPropertyName("floorNumber")]
        public RangeSpec FloorNumber { get; set; }

        [JsonPropertyName("localUIRight")]
        public string LocalUIRight { get; set; }

        [JsonPropertyName("userVerifyMode")]
        public OptionsSpec UserVerifyMode { get; set; }

        [JsonPropertyName("maxRecordNum")]
        public int? MaxRecordNum { get; set; }

        [JsonPropertyName("gender")]
        public OptionsSpec Gender { get; set; }

        /// <summary>
        /// Nullable, so a payload that omits the flag gives null, which stays distinct from false.
        /// </summary>
        [JsonPropertyName("purePwdVerifyEnable")]
        public bool? PurePwdVerifyEnable { get; set; }

        [JsonPropertyName("PersonInfoExtends")]
        public PersonInfoExtendsSpec PersonInfoExtends { get; set; }
    }

    public class UserInfoSearchCondCapabilities
    {
        [JsonPropertyName("searchID")]
        public RangeSpec SearchID { get; set; }

        [JsonPropertyName("maxResults")]
        public RangeSpec MaxResults { get; set; }

        [JsonPropertyName("EmployeeNoList")]
        public EmployeeNoListSpec EmployeeNoList { get; set; }

        /// <summary>
        /// Uses CardNoListSpec from the card capability models, so user and card search conditions
        /// share one card-list shape.
        /// </summary>
        [JsonPropertyName("CardNoList")]
        public CardNoListSpec CardNoList { get; set; }
    }
    
    public class SupportFunction
    {
        /// <summary>
        /// The "@"-prefixed key is matched literally. Opt holds the whole option text as one
        /// string, and nothing here splits it.
        /// </summary>
        [JsonPropertyName("@opt")]
        public string Opt { get; set; }
    }

    public class OptionsSpec
    {
        [JsonPropertyName("@opt")]
        public string Opt { get; set; }
    }

    public class RangeSpec
    {
        [JsonPropertyName("@min")]
        public int? Min { get; set; }

        [JsonPropertyName("@max")]
        public int? Max { get; set; }
    }

    public class UserInfoDelCondCapabilities
    {
        /// <summary>
        /// Unlike the search spec, this delete spec has only an employee-number list and no
        /// "CardNoList" key.
        /// </summary>
        [JsonPropertyName("EmployeeNoList")]
        public EmployeeNoListSpec EmployeeNoList { get; set; }
    }
    
    public class EmployeeNoListSpec
    {
        [JsonPropertyName("maxSize")]
        public int? MaxSize { get; set; }

        [JsonPropertyName("employeeNo")]
        public RangeSpec EmployeeNo { get; set; }
    }

    public class ValidSpec
    {
        /// <summary>
        /// Enable and the time-range fields stay plain strings, while BeginTime and EndTime reuse
        /// RangeSpec for their min and max bounds.
        /// </summary>
        [JsonPropertyName("enable")]
        public string Enable { get; set; }

        [JsonPropertyName("beginTime")]
        public RangeSpec BeginTime { get; set; }

        [JsonPropertyName("endTime")]
        public RangeSpec EndTime { get; set; }

        [JsonPropertyName("timeRangeBegin")]
        public string TimeRangeBegin { get; set; }

        [JsonPropertyName("timeRangeEnd")]
        public string TimeRangeEnd { get; set; }

        [JsonPropertyName("timeType")]
        public OptionsSpec TimeType { get; set; }
    }

    public class RightPlanSpec
    {
        [JsonPropertyName("maxSize")]
        public int? MaxSize { get; set; }

        [JsonPropertyName("doorNo")]
        public RangeSpec DoorNo { get; set; }

        [JsonPropertyName("maxPlanTemplate")]
        public int? MaxPlanTemplate { get; set; }

        [JsonPropertyName("planTemplateNo")]
        public RangeSpec PlanTemplateNo { get; set; }
    }

    /// <summary>
    /// Pairs an optional count limit with a RangeSpec, the same shape RightPlanSpec uses for its
    /// lists.
    /// </summary>
    public class PersonInfoExtendsSpec
    {
        [JsonPropertyName("maxSize")]
        public int? MaxSize { get; set; }

        [JsonPropertyName("value")]
        public RangeSpec Value { get; set; }
    }
}
