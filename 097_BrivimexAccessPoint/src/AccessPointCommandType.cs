/*
 * Lists the kinds of command an access point accepts and fixes the text each kind takes when
 * serialized. Every member except Undefined takes its EnumMember value from a constant in
 * AccessPointCommandTypeName and carries a TitleLocalized attribute pointing at
 * AccessPointCommandTypeTitle, so the enum and the constant table have to change together.
 */
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Brivimex.AccessPoint.Resources;


namespace Brivimex.AccessPoint
{
    [PublicAPI]
    public enum AccessPointCommandType
    {
        /// <summary>
        /// Undefined is 0, the value an unset AccessPointCommandType field holds, and is written as
        /// the literal "undefined"; it has neither a constant in the name table nor a
        /// TitleLocalized attribute.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,
        /// <summary>
        /// Numbers are given explicitly, so reordering members leaves stored or transmitted numeric
        /// values unchanged; a new member needs an unused number rather than a shift of the rest.
        /// </summary>
        [EnumMember(Value = AccessPointCommandTypeName.Open), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        Open = 1,
        [EnumMember(Value = AccessPointCommandTypeName.OpenDirection0), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        OpenDirection0 = 2,
        [EnumMember(Value = AccessPointCommandTypeName.OpenDirection1), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        OpenDirection1 = 3,
        [EnumMember(Value = AccessPointCommandTypeName.OpenTimed), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        OpenTimed = 4,
        [EnumMember(Value = AccessPointCommandTypeName.OpenTimedDirection0), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        OpenTimedDirection0 = 5,
        [EnumMember(Value = AccessPointCommandTypeName.OpenTimedDirection1), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        OpenTimedDirection1 = 6,
        [EnumMember(Value = AccessPointCommandTypeName.Close), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        Close = 7,
        [EnumMember(Value = AccessPointCommandTypeName.CloseDirection0), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        CloseDirection0 = 8,
        [EnumMember(Value = AccessPointCommandTypeName.CloseDirection1), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        CloseDirection1 = 9,
        [EnumMember(Value = AccessPointCommandTypeName.RelativeBlockOn), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        RelativeBlockOn = 10,
        [EnumMember(Value = AccessPointCommandTypeName.RelativeBlockOff), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        RelativeBlockOff = 11,
        [EnumMember(Value = AccessPointCommandTypeName.AbsoluteBlockOn), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        AbsoluteBlockOn = 12,
        [EnumMember(Value = AccessPointCommandTypeName.AbsoluteBlockOff), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        AbsoluteBlockOff = 13,
        [EnumMember(Value = AccessPointCommandTypeName.GuardArm), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        GuardArm = 14,
        [EnumMember(Value = AccessPointCommandTypeName.GuardDisarm), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        GuardDisarm = 15,
        [EnumMember(Value = AccessPointCommandTypeName.EmergencyOn), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        EmergencyOn = 16,
        [EnumMember(Value = AccessPointCommandTypeName.EmergencyOff), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        EmergencyOff = 17,
        /// <summary>
        /// The member is named Initialize but its EnumMember text comes from the Reinitialize
        /// constant, so serializers that honour EnumMember read and write it as the Reinitialize
        /// string.
        /// </summary>
        [EnumMember(Value = AccessPointCommandTypeName.Reinitialize), TitleLocalized(typeof(AccessPointCommandTypeTitle))]
        Initialize = 18,
    }
    
    /// <summary>
    /// Attribute arguments must be compile-time constants, which is why the serialized strings live
    /// here as const fields instead of being derived from member names.
    /// </summary>
    [PublicAPI]
    [UsedImplicitly(ImplicitUseKindFlags.Assign, ImplicitUseTargetFlags.Members)]
    public static class AccessPointCommandTypeName
    {
        /// <summary>
        /// Changing any value changes the serialized form of the matching enum member; const values
        /// are copied into callers at compile time, so other assemblies keep the old text until
        /// they are rebuilt.
        /// </summary>
        public const string Open = "open";
        public const string OpenDirection0 = "open_direction_0";
        public const string OpenDirection1 = "open_direction_1";
        public const string OpenTimed = "open_timed";
        public const string OpenTimedDirection0 = "open_timed_direction_0";
        public const string OpenTimedDirection1 = "open_timed_direction_1";
        public const string Close = "close";
        public const string CloseDirection0 = "close_direction_0";
        public const string CloseDirection1 = "close_direction_1";
        public const string RelativeBlockOn = "relative_block_on";
        public const string RelativeBlockOff = "relative_block_off";
        public const string AbsoluteBlockOn = "absolute_block_on";
        public const string AbsoluteBlockOff = "absolute_block_off";
        public const string GuardArm = "guard_arm";
        public const string GuardDisarm = "guard_disarm";
        public const string EmergencyOn = "emergency_on";
        public const string EmergencyOff = "emergency_off";
        public const string Reinitialize = "reinitialize";
    }
}
