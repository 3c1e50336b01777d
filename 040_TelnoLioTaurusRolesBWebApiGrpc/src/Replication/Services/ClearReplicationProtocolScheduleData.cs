#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services {

  /// <summary>
  /// Replication rule ClearReplicationProtocolDay
  /// </summary>
  public enum ClearReplicationProtocolScheduleDay {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Понедельник
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_MONDAY")] Monday = 1,
    /// <summary>
    /// Вторник
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_TUESDAY")] Tuesday = 2,
    /// <summary>
    /// Среда
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_WEDNESDAY")] Wednesday = 3,
    /// <summary>
    /// Четверг
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_THURSDAY")] Thursday = 4,
    /// <summary>
    /// Пятница
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_FRIDAY")] Friday = 5,
    /// <summary>
    /// Суббота
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_SATURDAY")] Saturday = 6,
    /// <summary>
    /// Воскресенье
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_SUNDAY")] Sunday = 7,
    /// <summary>
    /// Первого числа месяца
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_FIRST_DAY_OF_THE_MONTH")] FirstDayOfTheMonth = 8,
    /// <summary>
    /// Последнего числа месяца
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_DAY_LAST_DAY_OF_THE_MONTH")] LastDayOfTheMonth = 9,
  }

  /// <summary>
  /// Replication rule ClearReplicationProtocolFrequency.
  /// </summary>
  public enum ClearReplicationProtocolScheduleFrequency {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_FREQUENCY_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Раз в неделю
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_FREQUENCY_WEEKLY")] Weekly = 1,
    /// <summary>
    /// Раз в месяц
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_FREQUENCY_MONTHLY")] Monthly = 2,
    /// <summary>
    /// Раз в два месяца
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_FREQUENCY_BIMONTHLY")] Bimonthly = 3,
    /// <summary>
    /// Раз в квартал
    /// </summary>
    [pbr::OriginalName("CLEAR_REPLICATION_PROTOCOL_SCHEDULE_FREQUENCY_QUARTERLY")] Quarterly = 4,
  }

  /// <summary>
  /// Replication rule KeepHistoryDepth
  /// </summary>
  public enum KeepHistoryDepth {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Не хранить
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_ZERO")] Zero = 1,
    /// <summary>
    /// Неделя
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_ONE_WEEK")] OneWeek = 2,
    /// <summary>
    /// Месяц
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_ONE_MONTH")] OneMonth = 3,
    /// <summary>
    /// Два месяца
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_TWO_MONTH")] TwoMonth = 4,
    /// <summary>
    /// Квартал
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_ONE_QUARTER")] OneQuarter = 5,
    /// <summary>
    /// Всегда
    /// </summary>
    [pbr::OriginalName("KEEP_HISTORY_DEPTH_ALL")] All = 6,
  }

}

#endregion Designer generated code
