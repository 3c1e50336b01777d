#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Services {

  /// <summary>
  /// Тип изменения сущности
  /// </summary>
  public enum EntityChangeType {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("ENTITY_CHANGE_TYPE_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Создание филиала
    /// </summary>
    [pbr::OriginalName("ENTITY_CHANGE_TYPE_ADD")] Add = 1,
    /// <summary>
    /// Изменение филиала
    /// </summary>
    [pbr::OriginalName("ENTITY_CHANGE_TYPE_UPDATE")] Update = 2,
    /// <summary>
    /// Удаление филиала
    /// </summary>
    [pbr::OriginalName("ENTITY_CHANGE_TYPE_DELETE")] Delete = 3,
  }

  /// <summary>
  /// Направление сортировки
  /// </summary>
  public enum SortType {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("SORT_TYPE_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// По возрастанию
    /// </summary>
    [pbr::OriginalName("SORT_TYPE_ASCENDING")] Ascending = 1,
    /// <summary>
    /// По убыванию
    /// </summary>
    [pbr::OriginalName("SORT_TYPE_DESCENDING")] Descending = 2,
  }

  /// <summary>
  /// Оператор фильтрации для обрабатываемого поля
  /// </summary>
  public enum StringFilterOperator {
    /// <summary>
    /// Операция не указана
    /// </summary>
    [pbr::OriginalName("STRING_FILTER_OPERATOR_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Содержит подстроку без учета регистра
    /// </summary>
    [pbr::OriginalName("STRING_FILTER_OPERATOR_CONTAINS")] Contains = 1,
    /// <summary>
    /// Начинается с подстроки без учета регистра
    /// </summary>
    [pbr::OriginalName("STRING_FILTER_OPERATOR_STARTS_WITH")] StartsWith = 2,
    /// <summary>
    /// Заканчивается с подстрокой без учета регистра
    /// </summary>
    [pbr::OriginalName("STRING_FILTER_OPERATOR_ENDS_WITH")] EndsWith = 3,
    /// <summary>
    /// Равно строке без учета регистра
    /// </summary>
    [pbr::OriginalName("STRING_FILTER_OPERATOR_EQUAL")] Equal = 4,
  }

}

#endregion Designer generated code
