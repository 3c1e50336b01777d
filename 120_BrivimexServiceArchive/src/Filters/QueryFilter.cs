using System.Collections.Generic;
using Newtonsoft.Json;
using NodaTime;
using Brivimex.AccessPoint;
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Filter;
using Brivimex.Service.Archive.Filters.Resources;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Service.Archive.Filters;

/// <summary>
/// Query filter.
/// </summary>
public class QueryFilter : BaseFilter
{
  /// <summary>
  /// Timestamp interval.
  /// </summary>
  [JsonProperty(PropertyName = "timestamp_interval")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlRangeDateTime]
  public DateTimeOffsetComplexInterval? TimestampInterval { get; set; }
  
  /// <summary>
  /// Event categories.
  /// </summary>
  [JsonProperty(PropertyName = "event_categories")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlCatalog]
  public HashSet<EventCategoryType> EventCategories { get; set; }

  /// <summary>
  /// Event names / types (a.k.a. endpoint names set).
  /// </summary>
  [JsonProperty(PropertyName = "event_names")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlEvents]
  public HashSet<ApiQualifiedName> EventNames { get; set; }
  
  /// <summary>
  /// Operator IDs.
  /// </summary>
  [JsonProperty(PropertyName = "operator_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlOperators]
  public HashSet<string> OperatorIDs { get; set; }
  
  /// <summary>
  /// Operator names.
  /// </summary>
  [JsonProperty(PropertyName = "operator_names")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlStringArray]
  public HashSet<string> OperatorNames { get; set; }
  
  /// <summary>
  /// Node IDs.
  /// </summary>
  [JsonProperty(PropertyName = "node_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlNodes]
  public HashSet<string> NodeIDs { get; set; }
  
  /// <summary>
  /// Device IDs.
  /// </summary>
  [JsonProperty(PropertyName = "device_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlDevices]
  public HashSet<string> DeviceIDs { get; set; }
  
  /// <summary>
  /// Territory IDs.
  /// </summary>
  [JsonProperty(PropertyName = "territory_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlTerritories]
  public HashSet<string> TerritoryIDs { get; set; }

  /// <summary>
  /// Territory group IDs.
  /// </summary>
  [JsonProperty(PropertyName = "territory_group_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlTerritoriesGroupsTree]
  public HashSet<string> TerritoryGroupIDs { get; set; }

  /// <summary>
  /// Access point IDs.
  /// </summary>
  [JsonProperty(PropertyName = "access_point_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlAccessPoints]
  public HashSet<string> AccessPointIDs { get; set; }

  /// <summary>
  /// Department IDs.
  /// </summary>
  [JsonProperty(PropertyName = "department_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlDepartmentsTree]
  public HashSet<string> DepartmentIDs { get; set; }

  /// <summary>
  /// Subject type IDs.
  /// </summary>
  [JsonProperty(PropertyName = "subject_type_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlSubjectTypes]
  public HashSet<string> SubjectTypeIDs { get; set; }

  /// <summary>
  /// Subject IDs.
  /// </summary>
  [JsonProperty(PropertyName = "subject_ids")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlSubjects]
  public HashSet<string> SubjectIDs { get; set; }

  /// <summary>
  /// Reasons.
  /// </summary>
  [JsonProperty(PropertyName = "reasons")]
  [TitleLocalized(typeof(QueryFilterTitle))]
  [UIControlStringArray]
  public HashSet<string> Reasons { get; set; }
}
