/*
 * Lists the kinds of data item, numbered 1 to 22 with Undefined at 0. Each member except Undefined
 * has a title from DataItemTypeTitle and a snake_case serialized string. This is a plain enum, not
 * [Flags], so combining values with | gives unrelated members: Operator | OperatorGroup is 3 | 4 =
 * 7, which is SubjectType.
 */
using System;
using System.Runtime.Serialization;
using Brivimex.Data.Resources;

namespace Brivimex.Data
{
    public enum DataItemType
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        [EnumMember(Value = "category")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Category = 1,

        [EnumMember(Value = "reason")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Reason = 2,

        [EnumMember(Value = "operator")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Operator = 3,

        /// <summary>
        /// OperatorGroup (4) and Operator (3) are separate kinds, and so are TerritoryGroup (11)
        /// and Territory (10).
        /// </summary>
        [EnumMember(Value = "operator_group")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        OperatorGroup = 4,

        /// <summary>
        /// IdentifierCode (5) and Identifier (6) serialize as "identifier_code" and "identifier",
        /// so parsing one never yields the other.
        /// </summary>
        [EnumMember(Value = "identifier_code")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        IdentifierCode = 5,

        [EnumMember(Value = "identifier")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Identifier = 6,

        [EnumMember(Value = "subject_type")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        SubjectType = 7,

        [EnumMember(Value = "subject")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Subject = 8,

        [EnumMember(Value = "department")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Department = 9,

        /// <summary>
        /// Territory is 10 here but 29 in PermissionType, and Reason is 2 here but 13 in
        /// DataItemClass; members with the same name do not share numbers across these enums.
        /// </summary>
        [EnumMember(Value = "territory")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Territory = 10,

        [EnumMember(Value = "territory_group")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        TerritoryGroup = 11,

        [EnumMember(Value = "access_point")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        AccessPoint = 12,

        [EnumMember(Value = "node")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Node = 13,

        [EnumMember(Value = "device")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Device = 14,

        [EnumMember(Value = "logical_device")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        LogicalDevice = 15,

        [EnumMember(Value = "object")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Object = 16,

        [EnumMember(Value = "image")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Image = 17,

        [EnumMember(Value = "text")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Text = 18,

        [EnumMember(Value = "endpoint")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Endpoint = 19,

        [EnumMember(Value = "url")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Url = 20,

        [EnumMember(Value = "direction")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Direction = 21,

        /// <summary>
        /// Service, at 22, is the highest value; a new kind appended as 23 leaves every existing
        /// number and string intact.
        /// </summary>
        [EnumMember(Value = "service")]
        [TitleLocalized(typeof(DataItemTypeTitle))]
        Service = 22
    }
}
