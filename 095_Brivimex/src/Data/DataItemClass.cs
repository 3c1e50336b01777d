/*
 * Lists the classes of data item, numbered 1 to 19 with Undefined at 0, each serialized by its
 * EnumMember string. Every member except Undefined takes its title from DataItemClassTitle, which
 * is found through the Brivimex.Data.Resources using directive. Several names also occur in
 * DataItemType and PermissionType with different numbers.
 */
using System.Runtime.Serialization;
using Brivimex.Data.Resources;



namespace Brivimex.Data
{
    public enum DataItemClass
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// DTR and NC are written in capitals but serialize in lower case, as "dtr" and "nc".
        /// </summary>
        [EnumMember(Value = "dtr")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        DTR = 1,

        [EnumMember(Value = "nc")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        NC = 2,

        [EnumMember(Value = "scope")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Scope = 3,

        /// <summary>
        /// Subject is 4 here, 8 in DataItemType and 25 in PermissionType. A value from one of these
        /// enums must therefore be mapped into another by name, not cast by integer.
        /// </summary>
        [EnumMember(Value = "subject")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Subject = 4,

        [EnumMember(Value = "access_group")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        AccessGroup = 5,

        [EnumMember(Value = "access_schedule")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        AccessSchedule = 6,

        [EnumMember(Value = "worktime_schedule")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        WorktimeSchedule = 7,

        [EnumMember(Value = "worktime_modification")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        WorktimeModification = 8,

        [EnumMember(Value = "production_calendar")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        ProductionCalendar = 9,

        [EnumMember(Value = "report")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Report = 10,

        [EnumMember(Value = "visitor_request")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        VisitorRequest = 11,

        [EnumMember(Value = "comment")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Comment = 12,

        [EnumMember(Value = "reason")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Reason = 13,

        [EnumMember(Value = "file")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        File = 14,

        [EnumMember(Value = "task")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Task = 15,

        [EnumMember(Value = "custom_field")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        CustomField = 16,

        [EnumMember(Value = "custom_field_set")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        CustomFieldSet = 17,

        [EnumMember(Value = "management")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Management = 18,

        /// <summary>
        /// Configuration, at 19, is the highest value; appending a new member after it keeps every
        /// existing number and string unchanged.
        /// </summary>
        [EnumMember(Value = "configuration")]
        [TitleLocalized(typeof(DataItemClassTitle))]
        Configuration = 19
    }
}
