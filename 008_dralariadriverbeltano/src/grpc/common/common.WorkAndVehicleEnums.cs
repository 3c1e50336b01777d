#pragma warning disable 0612, 1591, 8981, 8002, 8073
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  #region Enums
  /// <summary>
  /// Values jump from 10 to 12, so 11 has no member; proto3 enums are open, so a received 11 still
  /// parses and appears as an undefined WorkplaceModuleType value rather than causing an error.
  /// </summary>
  public enum WorkplaceModuleType {
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_EQUIPMENT_CONFIGURATOR")] EquipmentConfigurator = 0,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_ACS_CONFIGURATOR")] AcsConfigurator = 1,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_WORKSTATION_CONFIGURATOR")] WorkstationConfigurator = 2,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_SYSTEM_CONFIGURATOR")] SystemConfigurator = 3,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_MAPS")] Maps = 4,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_REPORTS")] Reports = 5,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_PHOTO_IDENTIFICATION")] PhotoIdentification = 6,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_STATISTICS")] Statistics = 7,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_VISITORS_SCOREBOARD")] VisitorsScoreboard = 8,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_ADMINISTRATOR")] Administrator = 9,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_LEADER")] Leader = 10,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_REMOTE_TERMINAL")] RemoteTerminal = 12,
    [pbr::OriginalName("WORKPLACE_MODULE_TYPE_INCIDENTS")] Incidents = 13,
  }

  /// <summary>
  /// None is 0, the value an unset proto3 field reads as, so a request that never sets the sort
  /// column gets None; WorkScheduleSortedColumn is numbered the same way.
  /// </summary>
  public enum WorkZoneSortedColumn {
    [pbr::OriginalName("WORK_ZONE_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("WORK_ZONE_SORTED_COLUMN_NAME")] Name = 1,
    [pbr::OriginalName("WORK_ZONE_SORTED_COLUMN_DESCRIPTION")] Description = 2,
  }

  public enum WorkScheduleSortedColumn {
    [pbr::OriginalName("WORK_SCHEDULE_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("WORK_SCHEDULE_SORTED_COLUMN_NAME")] Name = 1,
    [pbr::OriginalName("WORK_SCHEDULE_SORTED_COLUMN_DESCRIPTION")] Description = 2,
  }

  /// <summary>
  /// Name is 0, so a search request that leaves this field unset searches by name.
  /// </summary>
  public enum VehicleTypeSearch {
    [pbr::OriginalName("VEHICLE_TYPE_SEARCH_NAME")] Name = 0,
    [pbr::OriginalName("VEHICLE_TYPE_SEARCH_BRAND")] Brand = 1,
    [pbr::OriginalName("VEHICLE_TYPE_SEARCH_REGISTRATION_NUMBER")] RegistrationNumber = 2,
  }

  /// <summary>
  /// Here Exit is 0 and Entry is 1, the reverse of WorkZonesAccessPointEventType, so converting one
  /// to the other by casting the integer turns an exit into an entry; map them by name.
  /// </summary>
  public enum WorkZonesAccessPointType {
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_TYPE_EXIT")] Exit = 0,
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_TYPE_ENTRY")] Entry = 1,
  }

  /// <summary>
  /// LastEntry (2) has no counterpart in WorkZonesAccessPointEventType2, which keeps only Entry and
  /// Exit with the same numbers as here.
  /// </summary>
  public enum WorkZonesAccessPointEventType {
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_EVENT_TYPE_ENTRY")] Entry = 0,
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_EVENT_TYPE_EXIT")] Exit = 1,
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_EVENT_TYPE_LAST_ENTRY")] LastEntry = 2,
  }

  public enum WorkZonesAccessPointEventType2 {
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_EVENT_TYPE2_ENTRY")] Entry = 0,
    [pbr::OriginalName("WORK_ZONES_ACCESS_POINT_EVENT_TYPE2_EXIT")] Exit = 1,
  }

  /// <summary>
  /// Parent is 0, so an unset owner field reads as Parent; WorkSchedulesOwner uses the same
  /// numbering.
  /// </summary>
  public enum WorkZonesOwner {
    [pbr::OriginalName("WORK_ZONES_OWNER_PARENT")] Parent = 0,
    [pbr::OriginalName("WORK_ZONES_OWNER_SELF")] Self = 1,
  }

  public enum WorkSchedulesOwner {
    [pbr::OriginalName("WORK_SCHEDULES_OWNER_PARENT")] Parent = 0,
    [pbr::OriginalName("WORK_SCHEDULES_OWNER_SELF")] Self = 1,
  }

  /// <summary>
  /// Members run from 0 to 17 with no gaps; since the number, not the name, goes on the wire,
  /// changing a number breaks compatibility with the other side.
  /// </summary>
  public enum VehicleSortedColumn {
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_FIRST_THREE")] FirstThree = 1,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_NAME")] Name = 2,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_BRAND")] Brand = 3,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_REGISTRATION_NUMBER")] RegistrationNumber = 4,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_COLOR")] Color = 5,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_VEHICLE_TYPE")] VehicleType = 6,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_SATATUS")] Satatus = 7,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_IS_UNAVAILABLE_FOR_ASSIGNMENT")] IsUnavailableForAssignment = 8,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_ACCESS_LEVEL")] AccessLevel = 9,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_WORK_SCHEDULE")] WorkSchedule = 10,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_WORK_ZONE")] WorkZone = 11,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_GROUP_PATH")] GroupPath = 12,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_MODIFICATION_DATE_TIME")] ModificationDateTime = 13,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_CREATION_DATE_TIME")] CreationDateTime = 14,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_ROW_NUMBER_KEY")] RowNumberKey = 15,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_ALL_KEYS")] AllKeys = 16,
    [pbr::OriginalName("VEHICLE_SORTED_COLUMN_IS_PHOTO_ANY")] IsPhotoAny = 17,
  }

  #endregion

}

#endregion Designer generated code
