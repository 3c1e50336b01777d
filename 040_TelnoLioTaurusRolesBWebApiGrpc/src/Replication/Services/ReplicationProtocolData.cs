#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services {

  /// <summary>
  /// Статусы изменений на центре
  /// </summary>
  public enum ChangeStatusOnBranch {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CHANGE_STATUS_ON_BRANCH_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Новая
    /// </summary>
    [pbr::OriginalName("CHANGE_STATUS_ON_BRANCH_NEW")] New = 1,
    /// <summary>
    /// Получено филиалом
    /// </summary>
    [pbr::OriginalName("CHANGE_STATUS_ON_BRANCH_RECEIVED")] Received = 2,
    /// <summary>
    /// Филиал возвратил ошибку
    /// </summary>
    [pbr::OriginalName("CHANGE_STATUS_ON_BRANCH_ERROR_ON_APPLY")] ErrorOnApply = 3,
    /// <summary>
    /// Конфликт на центре
    /// </summary>
    [pbr::OriginalName("CHANGE_STATUS_ON_BRANCH_CONFLICT")] Conflict = 4,
    /// <summary>
    /// Филиал успешно применил изменение у себя
    /// </summary>
    [pbr::OriginalName("CHANGE_STATUS_ON_BRANCH_APPLIED")] Applied = 5,
  }

  /// <summary>
  /// Тип изменения объекта репликации.
  /// </summary>
  public enum ChangeType {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CHANGE_TYPE_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Создание
    /// </summary>
    [pbr::OriginalName("CHANGE_TYPE_ADD")] Add = 1,
    /// <summary>
    /// Изменение
    /// </summary>
    [pbr::OriginalName("CHANGE_TYPE_UPDATE")] Update = 2,
    /// <summary>
    /// Удаление
    /// </summary>
    [pbr::OriginalName("CHANGE_TYPE_DELETE")] Delete = 3,
    /// <summary>
    /// Объединение
    /// </summary>
    [pbr::OriginalName("CHANGE_TYPE_MERGE")] Merge = 4,
  }

  /// <summary>
  /// Replication rule ReplicationScheduleFrequency.
  /// </summary>
  public enum ReplicationScheduleFrequency {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("REPLICATION_SCHEDULE_FREQUENCY_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Раз в день
    /// </summary>
    [pbr::OriginalName("REPLICATION_SCHEDULE_FREQUENCY_ONE_DAY")] OneDay = 1,
    /// <summary>
    /// Раз в час
    /// </summary>
    [pbr::OriginalName("REPLICATION_SCHEDULE_FREQUENCY_ONE_HOUR")] OneHour = 2,
    /// <summary>
    /// Раз в 15 минут
    /// </summary>
    [pbr::OriginalName("REPLICATION_SCHEDULE_FREQUENCY_FIFTEEN_MINUTES")] FifteenMinutes = 3,
    /// <summary>
    /// Раз в 5 минут
    /// </summary>
    [pbr::OriginalName("REPLICATION_SCHEDULE_FREQUENCY_FIVE_MINUTES")] FiveMinutes = 4,
    /// <summary>
    /// Раз в минуту
    /// </summary>
    [pbr::OriginalName("REPLICATION_SCHEDULE_FREQUENCY_ONE_MINUTE")] OneMinute = 5,
  }

}

#endregion Designer generated code
