#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {


  #region Enums
  ///<summary>
  /// Идентификаторы форматов карт
  ///</summary>
  public enum IdentifierType {
    /// <summary>
    /// Неопределенный формат карты
    /// </summary>
    [pbr::OriginalName("UNDEFINED_ID_TYPE")] UndefinedIdType = 0,
    /// <summary>
    /// 26-битный формат Wiegand
    /// </summary>
    [pbr::OriginalName("Wiegand26")] Wiegand26 = 1,
    /// <summary>
    /// 32-битный формат Wiegand
    /// </summary>
    [pbr::OriginalName("Wiegand32")] Wiegand32 = 2,
    /// <summary>
    /// Бесконтактная карта 4 байт
    /// </summary>
    [pbr::OriginalName("Mifare4")] Mifare4 = 3,
    /// <summary>
    /// Бесконтактная карта 7 байт
    /// </summary>
    [pbr::OriginalName("Mifare7")] Mifare7 = 4,
    /// <summary>
    /// Бесконтактная карта 8 байт
    /// </summary>
    [pbr::OriginalName("Mifare8")] Mifare8 = 5,
    /// <summary>
    /// Tm-ключ
    /// </summary>
    [pbr::OriginalName("TouchMemory")] TouchMemory = 20,
  }

  /// <summary>
  /// Типы биометрии
  /// </summary>
  public enum BiometricConstraints {
    /// <summary>
    /// Zero means the biometric type is unset, the protobuf default for an enum field.
    /// </summary>
    [pbr::OriginalName("UNDEFINED_BIOMETRIC_DATA")] UndefinedBiometricData = 0,
    /// <summary>
    /// Отпечаток пальца
    /// </summary>
    [pbr::OriginalName("FINGERPRINT")] Fingerprint = 1,
    /// <summary>
    /// Отпечаток ладони
    /// </summary>
    [pbr::OriginalName("PALM")] Palm = 2,
    /// <summary>
    /// Биометрия 3D-лица
    /// </summary>
    [pbr::OriginalName("FACE")] Face = 3,
    /// <summary>
    /// 2D-фотография лица
    /// </summary>
    [pbr::OriginalName("PHOTO")] Photo = 4,
  }

  /// <summary>
  /// Типы карт доступа
  /// </summary>
  public enum CardTypeConstraints {
    /// <summary>
    /// Zero means the card type is unset, the protobuf default for an enum field.
    /// </summary>
    [pbr::OriginalName("UNDEFINED_CARD_TYPE")] UndefinedCardType = 0,
    /// <summary>
    /// Карта сотрудника
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_CARD")] EmployeeCard = 1,
    /// <summary>
    /// Карта посетителя
    /// </summary>
    [pbr::OriginalName("GUEST_CARD")] GuestCard = 2,
    /// <summary>
    /// Карта администратора
    /// </summary>
    [pbr::OriginalName("ADMINISTRATOR_CARD")] AdministratorCard = 3,
  }

  /// <summary>
  /// Класс работника/посетителя
  /// </summary>
  public enum PersonTypeConstraints {
    /// <summary>
    /// Zero means the person type is unset, the protobuf default for an enum field.
    /// </summary>
    [pbr::OriginalName("UNDEFINED_PERSON_TYPE")] UndefinedPersonType = 0,
    /// <summary>
    /// Сотрудник
    /// </summary>
    [pbr::OriginalName("EMPLOYEE")] Employee = 1,
    /// <summary>
    /// Гость
    /// </summary>
    [pbr::OriginalName("GUEST")] Guest = 2,
    /// <summary>
    /// Администратор
    /// </summary>
    [pbr::OriginalName("ADMINISTRATOR")] Administrator = 3,
  }

  /// <summary>
  /// Логические операторов строковых выражений
  /// </summary>
  public enum FieldStringComparator {
    /// <summary>
    /// Zero means no string comparator is chosen.
    /// </summary>
    [pbr::OriginalName("UNDEFINED_STRING")] UndefinedString = 0,
    /// <summary>
    /// Contains the given substring.
    /// </summary>
    [pbr::OriginalName("CONTAINS")] Contains = 1,
    /// <summary>
    /// Matches the given pattern.
    /// </summary>
    [pbr::OriginalName("MATCHES")] Matches = 2,
    /// <summary>
    /// Начинается с
    /// </summary>
    [pbr::OriginalName("STARTS_WITH")] StartsWith = 3,
    /// <summary>
    /// Заканчивается на
    /// </summary>
    [pbr::OriginalName("ENDS_WITH")] EndsWith = 4,
  }

  /// <summary>
  /// Логические операторов числовых выражений
  /// </summary>
  public enum FieldNumericComparator {
    /// <summary>
    /// Zero means no numeric comparator is chosen.
    /// </summary>
    [pbr::OriginalName("UNDEFINED_NUMERIC")] UndefinedNumeric = 0,
    /// <summary>
    /// Равно
    /// </summary>
    [pbr::OriginalName("EQUALS")] Equals = 1,
    /// <summary>
    /// Меньше
    /// </summary>
    [pbr::OriginalName("LESS")] Less = 2,
    /// <summary>
    /// Больше
    /// </summary>
    [pbr::OriginalName("MORE")] More = 3,
  }

  /// <summary>
  /// Константа для Null
  /// </summary>
  public enum NullValue {
    /// <summary>
    /// Single-value enum used to send an explicit null in a field.
    /// </summary>
    [pbr::OriginalName("NULL_VALUE")] NullValue = 0,
  }

  #endregion
}

#endregion Designer generated code
