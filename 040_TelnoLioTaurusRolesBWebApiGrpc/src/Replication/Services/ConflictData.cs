#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services {

  /// <summary>
  /// Тип конфликта
  /// </summary>
  public enum ConflictType {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CONFLICT_TYPE_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Конфликт версионности сущности
    /// </summary>
    [pbr::OriginalName("CONFLICT_TYPE_VERSION")] Version = 1,
    /// <summary>
    /// Конфликт дублирования сущности
    /// </summary>
    [pbr::OriginalName("CONFLICT_TYPE_DUPLICATE")] Duplicate = 2,
    /// <summary>
    /// Конфликт логики 
    /// </summary>
    [pbr::OriginalName("CONFLICT_TYPE_LOGIC")] Logic = 3,
  }

  /// <summary>
  /// Направление обнаружения конфликта
  /// </summary>
  public enum ConflictDirection {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CONFLICT_DIRECTION_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// От филиала к центру
    /// </summary>
    [pbr::OriginalName("CONFLICT_DIRECTION_FROM_BRANCH_TO_CENTER")] FromBranchToCenter = 1,
    /// <summary>
    /// От центра к филиалу
    /// </summary>
    [pbr::OriginalName("CONFLICT_DIRECTION_FROM_CENTER_TO_BRANCH")] FromCenterToBranch = 2,
  }

  /// <summary>
  /// Тип разрешения конфликта
  /// </summary>
  public enum ConflictResolveType {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Оставить конфликтное изменение
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_LEAVE_CONFLICT")] LeaveConflict = 1,
    /// <summary>
    /// Оставить текущее значение в центре, сбросить конфликтное изменение (игнорировать изменение на филиале)
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_AVOID_CHANGE")] AvoidChange = 2,
    /// <summary>
    /// Применить изменение с филиала (с перерасчетом по логике)
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_APPLY_CENTER_VERSION")] ApplyCenterVersion = 3,
    /// <summary>
    /// Перезаписать значение в центре значением из филиала
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_OVERRIDE_CENTER_VERSION")] OverrideCenterVersion = 4,
    /// <summary>
    /// Объединить содержимое сущностей из филиала и центра в новую физическую сущность в центре (по логике), и удалить сущности в центре и филиале
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_MERGE_ENTITIES")] MergeEntities = 5,
    /// <summary>
    /// Создать дубликат сущности со префиксом ID (на обоих базах различный префикс ID)
    /// </summary>
    [pbr::OriginalName("CONFLICT_RESOLVE_TYPE_CREATE_DUPLICATE")] CreateDuplicate = 6,
  }

}

#endregion Designer generated code
