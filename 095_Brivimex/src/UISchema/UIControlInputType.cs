/*
 * Lists input control kinds for a UI schema, each identified on the wire by its EnumMember string.
 * Several strings differ from the member names, so renaming a member leaves the wire value
 * unchanged, and editing a string changes what consumers receive. Values 20 to 43 cover
 * autocomplete and tree-select pickers for domain entities, and numbering is explicit throughout.
 */
using System.Runtime.Serialization;

namespace Brivimex.UISchema;

public enum UIControlInputType
{
    /// <summary>
    /// Undefined is the zero default and has no EnumMember value, unlike the other members.
    /// </summary>
    Undefined = 0,

    [EnumMember(Value = "string")]
    String = 1,

    [EnumMember(Value = "text")]
    Text = 2,

    [EnumMember(Value = "number")]
    Number = 3,

    [EnumMember(Value = "date")]
    Date = 4,

    [EnumMember(Value = "date_time")]
    DateTime = 5,

    [EnumMember(Value = "range_date")]
    RangeDate = 6,

    [EnumMember(Value = "range_date_time")]
    RangeDateTime = 7,

    [EnumMember(Value = "time")]
    Time = 8,

    [EnumMember(Value = "range_time")]
    RangeTime = 9,

    [EnumMember(Value = "boolean")]
    Boolean = 10,

    [EnumMember(Value = "toggle")]
    Toggle = 11,

    [EnumMember(Value = "email")]
    Email = 12,
    
    /// <summary>
    /// The member is PhoneNumber, but its wire string is the shorter "phone".
    /// </summary>
    [EnumMember(Value = "phone")]
    PhoneNumber = 13,

    /// <summary>
    /// Catalog (14) serializes as "catalog", while the next member, CatalogEditor (15), serializes
    /// as "string_list_editor", not a snake_case form of its name.
    /// </summary>
    [EnumMember(Value = "catalog")]
    Catalog = 14,

    // ReSharper disable once InconsistentNaming
    [EnumMember(Value = "string_list_editor")]
    CatalogEditor = 15,

    [EnumMember(Value = "string_array")]
    StringArray = 16,

    /// <summary>
    /// AesKey serializes with an extra suffix, as "aes_key_input".
    /// </summary>
    [EnumMember(Value = "aes_key_input")]
    AesKey = 17,

    [EnumMember(Value = "identifier_code")]
    IdentifierCode = 18,

    [EnumMember(Value = "timespan")]
    Timespan = 19,

    /// <summary>
    /// Autocomplete (20) is the generic form; the members after it, up to 43, name a specific
    /// entity in their strings.
    /// </summary>
    [EnumMember(Value = "autocomplete")]
    Autocomplete = 20,

    [EnumMember(Value = "access_points_autocomplete")]
    AccessPointsAutocomplete = 21,

    [EnumMember(Value = "access_groups_autocomplete")]
    AccessGroupsAutocomplete = 22,

    /// <summary>
    /// The member name is plural, but the wire string is singular: "access_schedule_autocomplete".
    /// </summary>
    [EnumMember(Value = "access_schedule_autocomplete")]
    AccessSchedulesAutocomplete = 23,

    [EnumMember(Value = "operators_autocomplete")]
    OperatorsAutocomplete = 24,

    [EnumMember(Value = "operator_groups_autocomplete")]
    OperatorGroupsAutocomplete = 25,

    [EnumMember(Value = "departments_autocomplete")]
    DepartmentsAutocomplete = 26,

    [EnumMember(Value = "departments_tree_select")]
    DepartmentsTreeSelect = 27,

    [EnumMember(Value = "events_autocomplete")]
    EventsAutocomplete = 28,

    [EnumMember(Value = "identifiers_autocomplete")]
    IdentifiersAutocomplete = 29,

    [EnumMember(Value = "subjects_autocomplete")]
    SubjectsAutocomplete = 30,

    [EnumMember(Value = "subject_types_autocomplete")]
    SubjectTypesAutocomplete = 31,

    [EnumMember(Value = "employees_autocomplete")]
    EmployeesAutocomplete = 32,

    [EnumMember(Value = "visitors_autocomplete")]
    VisitorsAutocomplete = 33,

    [EnumMember(Value = "vehicles_autocomplete")]
    VehiclesAutocomplete = 34,

    [EnumMember(Value = "work_schedule_autocomplete")]
    WorkScheduleAutocomplete = 35,

    [EnumMember(Value = "territories_autocomplete")]
    TerritoriesAutocomplete = 36,

    /// <summary>
    /// TerritoriesGroupsTreeSelect serializes as "territory_groups_tree_select", in the singular.
    /// </summary>
    [EnumMember(Value = "territory_groups_tree_select")]
    TerritoriesGroupsTreeSelect = 37,

    [EnumMember(Value = "devices_autocomplete")]
    DevicesAutocomplete = 38,

    [EnumMember(Value = "logical_devices_autocomplete")]
    LogicalDevicesAutocomplete = 39,

    [EnumMember(Value = "tasks_autocomplete")]
    TasksAutocomplete = 40,

    [EnumMember(Value = "report_definition_autocomplete")]
    ReportDefinitionAutocomplete = 41,

    [EnumMember(Value = "nodes_autocomplete")]
    NodesAutocomplete = 42,

    [EnumMember(Value = "production_calendars_autocomplete")]
    ProductionCalendarsAutocomplete = 43,

    [EnumMember(Value = "mifare_security_settings")]
    MifareSecuritySettings = 44
}
