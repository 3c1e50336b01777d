/*
 * Identifies licensed features by fixed numeric codes grouped by hundreds (100s, 200s, 300s), each
 * serializing to the snake_case name in its EnumMember attribute. Every member except Undefined
 * also carries a localized title through LicenseFeatureTypeTitle. These values are what
 * ILicenseProvider's feature checks and limit check take as input.
 */
using System.Runtime.Serialization;
using Brivimex.License.Resources;

namespace Brivimex.License
{
    public enum LicenseFeatureType
    {
        /// <summary>
        /// Undefined takes the implicit value 0 and, unlike every other member, carries no
        /// TitleLocalized attribute.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "validity")]
        Validity = 100,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "premium_sla")]
        PremiumSLA = 101,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "system_updates_up_to_version")]
        SystemUpdatesUpToVersion = 102,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "rest_api")]
        RestAPI = 200,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "graph_plan")]
        GraphPlan = 201,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "photo_verification")]
        PhotoVerification = 202,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "worktime_reports")]
        WorktimeReports = 203,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "visitor_control")]
        VisitorControl = 204,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "subjects_limit")]
        SubjectsLimit = 300,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "access_points_limit")]
        AccessPointsLimit = 301,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "mobile_terminals_limit")]
        MobileTerminalsLimit = 302,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "integrated_identification_devices_limit")]
        IntegratedIdentificationDevicesLimit = 303,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "operators_concurrent_limit")]
        OperatorsConcurrentLimit = 304,

        [TitleLocalized(typeof(LicenseFeatureTypeTitle))]
        [EnumMember(Value = "integrated_verification_devices_limit")]
        IntegratedVerificationDevicesLimit = 305
    }
}
