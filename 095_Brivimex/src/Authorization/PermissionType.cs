/*
 * Names each area a permission can be granted on, and IUserPrincipal.Permissions uses these values
 * as its keys. Members are numbered 0 to 31 in the alphabetical order of their serialized strings,
 * and each string is the snake_case form of the member name. Because every number is explicit, a
 * new member can be appended as 32 without touching the others. Slotting it in alphabetically and
 * renumbering would shift the integer of every later member.
 */
using System.Runtime.Serialization;
using Brivimex.Authorization.Resources;

namespace Brivimex.Authorization
{
    public enum PermissionType
    {
        /// <summary>
        /// There is no Undefined member: AccessProfile is 0, so default(PermissionType) or an unset
        /// field reads as AccessProfile rather than as no permission.
        /// </summary>
        [EnumMember(Value = "access_profile")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        AccessProfile = 0,

        [EnumMember(Value = "access_schedule")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        AccessSchedule = 1,

        [EnumMember(Value = "backup_restore")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        BackupRestore = 2,

        [EnumMember(Value = "cluster_management")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        ClusterManagement = 3,

        [EnumMember(Value = "custom_field")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        CustomField = 4,

        [EnumMember(Value = "department")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Department = 5,

        [EnumMember(Value = "device")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Device = 6,

        [EnumMember(Value = "event_monitoring")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        EventMonitoring = 7,

        [EnumMember(Value = "face_recognition")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        FaceRecognition = 8,

        [EnumMember(Value = "files")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Files = 9,

        [EnumMember(Value = "identifier_block_unblock")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        IdentifierBlockUnblock = 10,

        [EnumMember(Value = "license_management")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        LicenseManagement = 11,

        [EnumMember(Value = "logical_device")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        LogicalDevice = 12,

        [EnumMember(Value = "manual_access_control")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        ManualAccessControl = 13,

        [EnumMember(Value = "messaging")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Messaging = 14,

        [EnumMember(Value = "mifare_settings")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        MifareSettings = 15,

        [EnumMember(Value = "operator")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Operator = 16,

        [EnumMember(Value = "photo_verification")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        PhotoVerification = 17,

        [EnumMember(Value = "production_calendar")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        ProductionCalendar = 18,

        [EnumMember(Value = "qr_code_settings")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        QrCodeSettings = 19,

        /// <summary>
        /// Report (20) and ReportWorkDiscipline (21) are separate keys, so a principal's
        /// Permissions dictionary holds an action level for each of them separately.
        /// </summary>
        [EnumMember(Value = "report")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Report = 20,

        [EnumMember(Value = "report_work_discipline")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        ReportWorkDiscipline = 21,

        [EnumMember(Value = "role_template")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        RoleTemplate = 22,

        /// <summary>
        /// Scope is 23 here but 3 in DataItemClass. Members with the same name in these enums do
        /// not share numbers, so casting an integer from one enum into another gives a different
        /// member.
        /// </summary>
        [EnumMember(Value = "scope")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Scope = 23,

        [EnumMember(Value = "services_management")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        ServicesManagement = 24,

        /// <summary>
        /// Subject (25), SubjectBlockUnblock (26) and SubjectType (27) are likewise three separate
        /// keys, each with its own action level.
        /// </summary>
        [EnumMember(Value = "subject")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Subject = 25,

        [EnumMember(Value = "subject_block_unblock")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        SubjectBlockUnblock = 26,

        [EnumMember(Value = "subject_type")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        SubjectType = 27,

        [EnumMember(Value = "task_manager")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        TaskManager = 28,

        [EnumMember(Value = "territory")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        Territory = 29,

        [EnumMember(Value = "visitor_control_requests")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        VisitorControlRequests = 30,

        /// <summary>
        /// Casting an int above 31 to this type raises no error but matches no named member, so
        /// Enum.IsDefined is the way to reject such a value.
        /// </summary>
        [EnumMember(Value = "worktime_schedule")]
        [TitleLocalized(typeof(PermissionTypeTitle))]
        WorktimeSchedule = 31
    }
}
