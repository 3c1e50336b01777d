/*
 * Defines the shared enumerations that gRPC messages in this namespace use for employee
 * assignment, grouping and images, sort columns, entry direction, export formats, face checks,
 * field types, link types and log-message content. Each member's number is the integer sent on the
 * wire. Its pbr::OriginalName attribute gives the protobuf name that Google.Protobuf reflection
 * and JSON formatting use in place of the C# name. Under proto3 rules, a zero value is the default
 * for an enum field and is not written when serializing. So the first member of each enum is what
 * a receiver sees when the sender left the field unset.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = Google.Protobuf;
using pbc = Google.Protobuf.Collections;
using pbr = Google.Protobuf.Reflection;
using scg = System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  #region Enums
  /// <summary>
  /// Типы назначения сотрудника
  /// </summary>
  public enum EmployeeAssignmentType {
    /// <summary>
    /// Zero is the proto3 default, so a message whose assignment field is never set reads back as
    /// Manual rather than Auto.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_ASSIGNMENT_TYPE_MANUAL")] Manual = 0,
    [pbr::OriginalName("EMPLOYEE_ASSIGNMENT_TYPE_AUTO")] Auto = 1,
  }

  /// <summary>
  /// Типы сотрудника
  /// </summary>
  public enum EmployeeGroupType {
    /// <summary>
    /// With None at zero, an employee message that omits the group type reads as None, not
    /// GuestGroup or Violators.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_GROUP_TYPE_NONE")] None = 0,
    [pbr::OriginalName("EMPLOYEE_GROUP_TYPE_GUEST_GROUP")] GuestGroup = 1,
    [pbr::OriginalName("EMPLOYEE_GROUP_TYPE_VIOLATORS")] Violators = 2,
  }

  /// <summary>
  /// Тип изображения
  /// </summary>
  public enum EmployeeImageType {
    /// <summary>
    /// Photo is the zero value, so an unset image type is indistinguishable from an explicit Photo
    /// request on the receiving side.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_IMAGE_TYPE_PHOTO")] Photo = 0,
    [pbr::OriginalName("EMPLOYEE_IMAGE_TYPE_PASSPORT_IMAGE")] PassportImage = 1,
    [pbr::OriginalName("EMPLOYEE_IMAGE_TYPE_DRIVER_LICENSE_IMAGE")] DriverLicenseImage = 2,
    [pbr::OriginalName("EMPLOYEE_IMAGE_TYPE_FOREIGN_PASSPORT_IMAGE")] ForeignPassportImage = 3,
  }

  /// <summary>
  /// Столбцы по которым можно сортировать
  /// </summary>
  public enum EmployeePositionSortedColumn {
    /// <summary>
    /// None at zero lets a request with no sort column set be read as unsorted. The numbers are the
    /// wire values, so renumbering Name, Comment or Code would change how existing clients'
    /// requests are read.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_POSITION_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("EMPLOYEE_POSITION_SORTED_COLUMN_NAME")] Name = 1,
    [pbr::OriginalName("EMPLOYEE_POSITION_SORTED_COLUMN_COMMENT")] Comment = 2,
    [pbr::OriginalName("EMPLOYEE_POSITION_SORTED_COLUMN_CODE")] Code = 3,
  }

  /// <summary>
  /// Столбцы по которым можно сортировать
  /// </summary>
  public enum EmployeeSortedColumn {
    /// <summary>
    /// Sort columns run from 0 to 19 with no gaps. For example, IsVehicleAny is sent as the integer
    /// 19 and formatted in JSON as EMPLOYEE_SORTED_COLUMN_IS_VEHICLE_ANY.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_FULL_NAME")] FullName = 1,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_LAST_NAME")] LastName = 2,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_FIRST_NAME")] FirstName = 3,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_SECOND_NAME")] SecondName = 4,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_TAB_NUMBER")] TabNumber = 5,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_POSITION")] Position = 6,
    /// <summary>
    /// The C# name and the protobuf name both carry the spelling Satatus. JSON parsing matches the
    /// OriginalName text, so that exact string is what clients must send.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_SATATUS")] Satatus = 7,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_FIRST_KEY")] FirstKey = 8,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_SECOND_KEY")] SecondKey = 9,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_ACCESS_LEVEL")] AccessLevel = 10,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_WORK_SCHEDULE")] WorkSchedule = 11,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_WORK_ZONE")] WorkZone = 12,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_IS_PHOTO_ANY")] IsPhotoAny = 13,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_GROUP_PATH")] GroupPath = 14,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_MODIFICATION_DATE_TIME")] ModificationDateTime = 15,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_CREATION_DATE_TIME")] CreationDateTime = 16,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_ROW_NUMBER_KEY")] RowNumberKey = 17,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_ALL_KEYS")] AllKeys = 18,
    [pbr::OriginalName("EMPLOYEE_SORTED_COLUMN_IS_VEHICLE_ANY")] IsVehicleAny = 19,
  }

  /// <summary>
  /// This is a separate column set from EmployeeSortedColumn with its own numbering. Here Position
  /// is 4 and TabNumber is 5, while the other enum uses 6 and 5, so the two values cannot be cast
  /// into each other.
  /// </summary>
  public enum EmployeesSortedColumn {
    [pbr::OriginalName("EMPLOYEES_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("EMPLOYEES_SORTED_COLUMN_ID")] Id = 1,
    [pbr::OriginalName("EMPLOYEES_SORTED_COLUMN_FIO")] Fio = 2,
    [pbr::OriginalName("EMPLOYEES_SORTED_COLUMN_EMPLOYEE_GROUP")] EmployeeGroup = 3,
    [pbr::OriginalName("EMPLOYEES_SORTED_COLUMN_POSITION")] Position = 4,
    [pbr::OriginalName("EMPLOYEES_SORTED_COLUMN_TAB_NUMBER")] TabNumber = 5,
  }

  /// <summary>
  /// Типы направления прохода
  /// </summary>
  public enum EntryType {
    /// <summary>
    /// Enter is zero, so an omitted direction is read as an entry.
    /// </summary>
    [pbr::OriginalName("ENTRY_TYPE_ENTER")] Enter = 0,
    [pbr::OriginalName("ENTRY_TYPE_EXIT")] Exit = 1,
  }

  /// <summary>
  /// Типы расширений
  /// </summary>
  public enum Extension {
    /// <summary>
    /// An export request without an extension set falls back to Word, since Word holds the zero
    /// value.
    /// </summary>
    [pbr::OriginalName("EXTENSION_WORD")] Word = 0,
    [pbr::OriginalName("EXTENSION_EXCEL")] Excel = 1,
  }

  /// <summary>
  /// Состояния реконзации лица
  /// </summary>
  public enum FaceCheckState {
    /// <summary>
    /// NotRequired is the default for an unset field. FaceSoftMode at 3 is a fourth state distinct
    /// from the recognized and not-recognized results.
    /// </summary>
    [pbr::OriginalName("FACE_CHECK_STATE_NOT_REQUIRED")] NotRequired = 0,
    [pbr::OriginalName("FACE_CHECK_STATE_FACE_RECOGNIZED")] FaceRecognized = 1,
    [pbr::OriginalName("FACE_CHECK_STATE_FACE_NOT_RECOGNIZED")] FaceNotRecognized = 2,
    [pbr::OriginalName("FACE_CHECK_STATE_FACE_SOFT_MODE")] FaceSoftMode = 3,
  }

  /// <summary>
  /// Источник данных
  /// </summary>
  public enum FaceSourceType {
    /// <summary>
    /// Image is zero, so a face request that does not name its source reads as coming from an
    /// image.
    /// </summary>
    [pbr::OriginalName("FACE_SOURCE_TYPE_IMAGE")] Image = 0,
    [pbr::OriginalName("FACE_SOURCE_TYPE_CAMERA")] Camera = 1,
  }

  /// <summary>
  /// Тип подписки
  /// </summary>
  public enum FavoriteType {
    /// <summary>
    /// Workplace holds the zero value and is what an unset subscription type resolves to.
    /// </summary>
    [pbr::OriginalName("FAVORITE_TYPE_WORKPLACE")] Workplace = 0,
    [pbr::OriginalName("FAVORITE_TYPE_USER")] User = 1,
  }

  /// <summary>
  /// String at zero is the assumed type when none is sent. A value outside 0 to 5 received on the
  /// wire is kept as its raw integer, since a C# enum can hold undefined numbers.
  /// </summary>
  public enum FieldType {
    [pbr::OriginalName("FIELD_TYPE_STRING")] String = 0,
    [pbr::OriginalName("FIELD_TYPE_INTEGER")] Integer = 1,
    [pbr::OriginalName("FIELD_TYPE_DOUBLE")] Double = 2,
    [pbr::OriginalName("FIELD_TYPE_DATE_TIME")] DateTime = 3,
    [pbr::OriginalName("FIELD_TYPE_COLOR")] Color = 4,
    [pbr::OriginalName("FIELD_TYPE_LIST")] List = 5,
  }

  /// <summary>
  /// Типы фильтра полей
  /// </summary>
  public enum FieldTypeFilter {
    /// <summary>
    /// EmployeeAndGroup is the default filter, so only an explicit OnlyGroup narrows the fields.
    /// </summary>
    [pbr::OriginalName("FIELD_TYPE_FILTER_EMPLOYEE_AND_GROUP")] EmployeeAndGroup = 0,
    [pbr::OriginalName("FIELD_TYPE_FILTER_ONLY_GROUP")] OnlyGroup = 1,
  }

  /// <summary>
  /// Сторона для передачи информации по этажам
  /// </summary>
  public enum FloorTransferOwner {
    /// <summary>
    /// Unlike the other enums, these protobuf names carry no type prefix, so JSON text for this
    /// field is just Parent or Self.
    /// </summary>
    [pbr::OriginalName("Parent")] Parent = 0,
    [pbr::OriginalName("Self")] Self = 1,
  }

  /// <summary>
  /// Типы поиска групп
  /// </summary>
  public enum GroupTypeSearch {
    /// <summary>
    /// Name at zero makes name search the default when no search type is given.
    /// </summary>
    [pbr::OriginalName("GROUP_TYPE_SEARCH_NAME")] Name = 0,
    [pbr::OriginalName("GROUP_TYPE_SEARCH_CODE")] Code = 1,
    [pbr::OriginalName("GROUP_TYPE_SEARCH_DESCRIPTION")] Description = 2,
  }

  /// <summary>
  /// DateTime, Date and Time are separate sort keys numbered 1 to 3. None at zero stands for no
  /// ordering when the field is unset.
  /// </summary>
  public enum IncidentSortedColumn {
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_DATE_TIME")] DateTime = 1,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_DATE")] Date = 2,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_TIME")] Time = 3,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_IS_INCLUDE_TO_REPORT")] IsIncludeToReport = 4,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_SIGNIFICANCE_NAME")] SignificanceName = 5,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_DOCUMENT_NUMBER")] DocumentNumber = 6,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_DOCUMENT_TYPE_NAME")] DocumentTypeName = 7,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_SECURITY_GROUP_NAME")] SecurityGroupName = 8,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_BRANCH_NAME")] BranchName = 9,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_LOCATION")] Location = 10,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_LOCATION_CLARIFICATION")] LocationClarification = 11,
    [pbr::OriginalName("INCIDENT_SORTED_COLUMN_EMPLOYEE_FULL_NAME")] EmployeeFullName = 12,
  }

  /// <summary>
  /// Типы связи
  /// </summary>
  public enum LinkType {
    /// <summary>
    /// NetworkToSubnetwork is zero, so an unset link type reads as that kind rather than
    /// ZoneToDriver.
    /// </summary>
    [pbr::OriginalName("LINK_TYPE_NETWORK_TO_SUBNETWORK")] NetworkToSubnetwork = 0,
    [pbr::OriginalName("LINK_TYPE_ZONE_TO_DRIVER")] ZoneToDriver = 1,
  }

  /// <summary>
  /// Values 0 to 5 each name an archive-record kind for log-message content. The first entry is
  /// also the default when the field is left unset.
  /// </summary>
  public enum LogMessageContentDataType {
    [pbr::OriginalName("LOG_MESSAGE_CONTENT_DATA_TYPE_I_VIDEON_LOCAL_ARCHIVE_RECORD")] IVideonLocalArchiveRecord = 0,
    [pbr::OriginalName("LOG_MESSAGE_CONTENT_DATA_TYPE_I_VIDEON_ACCOUNT_ARCHIVE_RECORD")] IVideonAccountArchiveRecord = 1,
    [pbr::OriginalName("LOG_MESSAGE_CONTENT_DATA_TYPE_PANASONIC_ARCHVE_RECORD")] PanasonicArchveRecord = 2,
    [pbr::OriginalName("LOG_MESSAGE_CONTENT_DATA_TYPE_I_S_S_ARCHIVE_RECORD")] ISSArchiveRecord = 3,
    [pbr::OriginalName("LOG_MESSAGE_CONTENT_DATA_TYPE_NUUO_ARCHIVE_RECORD")] NuuoArchiveRecord = 4,
    [pbr::OriginalName("LOG_MESSAGE_CONTENT_DATA_TYPE_TRASSIR_ARCHIVE_RECORD")] TrassirArchiveRecord = 5,
  }

  /// <summary>
  /// Столбцы по которым можно сортировать
  /// </summary>
  public enum LogMessageSortedColumn {
    /// <summary>
    /// None at zero leaves log messages unsorted unless a column is set. Id through Details map to
    /// wire values 1 to 6.
    /// </summary>
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_NONE")] None = 0,
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_ID")] Id = 1,
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_DATE_TIME")] DateTime = 2,
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_LOG_MESSAGE_TYPE")] LogMessageType = 3,
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_LOG_MESSAGE_SUB_TYPE")] LogMessageSubType = 4,
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_MESSAGE")] Message = 5,
    [pbr::OriginalName("LOG_MESSAGE_SORTED_COLUMN_DETAILS")] Details = 6,
  }
  #endregion

}

#endregion Designer generated code
