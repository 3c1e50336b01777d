/*
 * Defines the event categories, stored as integers and exchanged as the lowercase snake_case
 * strings given by each EnumMember attribute. Serializers that honor EnumMember, such as
 * DataContractSerializer, write "access_point" rather than AccessPoint or 5. Every member has an
 * explicit number, so stored values keep their meaning only while those numbers stay fixed.
 * Members 1 to 12 also reference localized title and description resources, while members 13 to 49
 * carry only their wire string.
 */
using System.Runtime.Serialization;

using Brivimex.UISchema.Attributes;

namespace Brivimex.Event;

public enum EventCategoryType
{
    /// <summary>
    /// Zero is the default for an unset field, so an uninitialized category reads as Undefined; it
    /// is the only member marked UISchemaIgnore.
    /// </summary>
    [UISchemaIgnore]
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    /// <summary>
    /// Diagnostics through Integration (1 to 12) each pass the same EventCategoryTypeTitle and
    /// EventCategoryTypeDescription resource types to the localization attributes.
    /// </summary>
    [EnumMember(Value = "diagnostics")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Diagnostics = 1,

    [EnumMember(Value = "warning")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Warning = 2,

    [EnumMember(Value = "alarm")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Alarm = 3,

    [EnumMember(Value = "hardware")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Hardware = 4,

    [EnumMember(Value = "access_point")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    AccessPoint = 5,

    [EnumMember(Value = "territory")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Territory = 6,

    [EnumMember(Value = "access")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Access = 7,

    [EnumMember(Value = "access_denial")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    AccessDenial = 8,

    [EnumMember(Value = "audit")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Audit = 9,

    [EnumMember(Value = "video")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Video = 10,

    [EnumMember(Value = "guard")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Guard = 11,

    [EnumMember(Value = "integration")]
    [System.TitleLocalized(typeof(Resources.EventCategoryTypeTitle))]
    [System.DescriptionLocalized(typeof(Resources.EventCategoryTypeDescription))]
    Integration = 12,

    /// <summary>
    /// From AccessManager (13) onward, members have no TitleLocalized or DescriptionLocalized
    /// attribute.
    /// </summary>
    [EnumMember(Value = "access_manager")]
    AccessManager = 13,

    [EnumMember(Value = "administration")]
    Administration = 14,

    /// <summary>
    /// CHANGES (15) and Change (16) differ only by wire string, "changes" against "change", so a
    /// string-based reader must match the exact text to pick the right number.
    /// </summary>
    [EnumMember(Value = "changes")]
    CHANGES = 15,

    [EnumMember(Value = "change")]
    Change = 16,

    [EnumMember(Value = "configuration")]
    Configuration = 17,

    [EnumMember(Value = "data_change")]
    DataChange = 18,

    [EnumMember(Value = "dictionary")]
    Dictionary = 19,

    [EnumMember(Value = "entity")]
    Entity = 20,

    /// <summary>
    /// Info, Information and Informational (21, 22, 36) are separate members with separate strings;
    /// none is an alias of another.
    /// </summary>
    [EnumMember(Value = "info")]
    Info = 21,

    [EnumMember(Value = "information")]
    Information = 22,

    [EnumMember(Value = "manipulated")]
    Manipulated = 23,

    [EnumMember(Value = "modification")]
    Modification = 24,

    /// <summary>
    /// The all-capitals member name does not affect the wire string, which is "nodes".
    /// </summary>
    [EnumMember(Value = "nodes")]
    NODES = 25,

    [EnumMember(Value = "organization")]
    Organization = 26,

    [EnumMember(Value = "primary")]
    Primary = 27,

    [EnumMember(Value = "security")]
    Security = 28,

    [EnumMember(Value = "segment_data")]
    SegmentData = 29,

    [EnumMember(Value = "service")]
    Service = 30,

    [EnumMember(Value = "storage")]
    Storage = 31,

    [EnumMember(Value = "system")]
    System = 32,

    [EnumMember(Value = "update")]
    Update = 33,

    [EnumMember(Value = "state")]
    State = 34,

    [EnumMember(Value = "debug")]
    Debug = 35,

    [EnumMember(Value = "informational")]
    Informational = 36,

    [EnumMember(Value = "verbalized")]
    Verbalized = 37,

    [EnumMember(Value = "operational")]
    Operational = 38,

    [EnumMember(Value = "fault")]
    Fault = 39,

    [EnumMember(Value = "file_system")]
    FileSystem = 40,

    [EnumMember(Value = "device")]
    Device = 41,

    [EnumMember(Value = "status")]
    Status = 42,

    [EnumMember(Value = "log")]
    Log = 43,

    [EnumMember(Value = "data")]
    Data = 44,

    /// <summary>
    /// Diagnostic (45) is distinct from Diagnostics (1), so "diagnostic" and "diagnostics" decode
    /// to different numbers.
    /// </summary>
    [EnumMember(Value = "diagnostic")]
    Diagnostic = 45,

    [EnumMember(Value = "work_session")]
    WorkSession = 46,

    [EnumMember(Value = "maintenance")]
    Maintenance = 47,

    [EnumMember(Value = "trace")]
    Trace = 48,

    [EnumMember(Value = "branch")]
    Branch = 49
}
