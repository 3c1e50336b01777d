#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace dralaria.driver.beltano.grpc.common {

  #region Enums
  /// <summary>
  /// Тип поля сортировки уровней доступа
  /// </summary>
  public enum AccessLevelSortedColumn {
    /// <summary>
    /// Не сортировать
    /// </summary>
    [pbr::OriginalName("ACCESS_LEVEL_SORTED_COLUMN_NONE")] None = 0,
    /// <summary>
    /// Сортировать по имени
    /// </summary>
    [pbr::OriginalName("ACCESS_LEVEL_SORTED_COLUMN_NAME")] Name = 1,
    /// <summary>
    /// Сортировать по описанию
    /// </summary>
    [pbr::OriginalName("ACCESS_LEVEL_SORTED_COLUMN_DESCRIPTION")] Description = 2,
  }

  /// <summary>
  /// Владелец уровней доступа
  /// </summary>
  public enum AccessLevelsOwner {
    /// <summary>
    /// УД наследуются контроллерами от родительского контроллера/сервера
    /// </summary>
    [pbr::OriginalName("ACCESS_LEVELS_OWNER_PARENT")] Parent = 0,
    /// <summary>
    /// УД задаются власным контроллерам
    /// </summary>
    [pbr::OriginalName("ACCESS_LEVELS_OWNER_SELF")] Self = 1,
    /// <summary>
    /// УД задаются групповым контроллерам
    /// </summary>
    [pbr::OriginalName("ACCESS_LEVELS_OWNER_BEGIN_PARENT_GROUP")] BeginParentGroup = 2,
  }

  /// <summary>
  /// Тип сортировки точек доступа
  /// </summary>
  public enum AccessPointSortType {
    /// <summary>
    /// Точка доступа не сортируется
    /// </summary>
    [pbr::OriginalName("ACCESS_POINT_SORT_TYPE_NONE")] None = 0,
    /// <summary>
    /// По имени
    /// </summary>
    [pbr::OriginalName("ACCESS_POINT_SORT_TYPE_NAME")] Name = 1,
    /// <summary>
    /// По типу
    /// </summary>
    [pbr::OriginalName("ACCESS_POINT_SORT_TYPE_TYPE")] Type = 2,
  }

  /// <summary>
  /// Тип точки доступа
  /// </summary>
  public enum AcsAccessPointType {
    /// <summary>
    /// Неопределённый тип
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_UNKNOWN")] Unknown = 0,
    /// <summary>
    /// Дверь
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_DOOR")] Door = 1,
    /// <summary>
    /// Одностороняя дверь
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_ONE_SIDED_DOOR")] OneSidedDoor = 2,
    /// <summary>
    /// Турникет
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_TOURNIQUET")] Tourniquet = 3,
    /// <summary>
    /// Шлюз
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_GATE")] Gate = 4,
    /// <summary>
    /// Локер
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_LOCKER")] Locker = 5,
    /// <summary>
    /// Ключница
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_KEY_CABINET")] KeyCabinet = 6,
    /// <summary>
    /// Комната с ключём
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_ROOM_KEY")] RoomKey = 7,
    /// <summary>
    /// Face Controller, Видеоконтроллер (распознавание лиц)
    /// </summary>
    [pbr::OriginalName("ACS_ACCESS_POINT_TYPE_FACE_CONTROLLER")] FaceController = 8,
  }

  /// <summary>
  /// Тип настраиваемого дня
  /// </summary>
  public enum AcsCustomizableDayType {
    /// <summary>
    /// Праздник
    /// </summary>
    [pbr::OriginalName("ACS_CUSTOMIZABLE_DAY_TYPE_HOLIDAY")] Holiday = 0,
  }

  /// <summary>
  /// Встроенные расписания
  /// </summary>
  public enum AcsScheduleBuiltInType {
    /// <summary>
    /// Свой пользовательский тип
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_BUILT_IN_TYPE_CUSTOM")] Custom = 0,
    /// <summary>
    /// Всегда (24/7)
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_BUILT_IN_TYPE_ALWAYS")] Always = 1,
    /// <summary>
    /// Никогда
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_BUILT_IN_TYPE_NEVER")] Never = 2,
    /// <summary>
    /// Стандартный рабочий график (пн-пт: 9:00...18:00; сб-вс: выходные)
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_BUILT_IN_TYPE_GENERAL")] General = 3,
  }

  /// <summary>
  /// Тип владельца расписания
  /// </summary>
  public enum AcsScheduleOwnerType {
    /// <summary>
    /// Владелец расписания — расписание
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_OWNER_TYPE_ACSSCHEDULE")] Acsschedule = 0,
    /// <summary>
    /// Владелец расписания — сценарий
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_OWNER_TYPE_REACTION_SCHEDULE")] ReactionSchedule = 1,
  }

  /// <summary>
  /// Тип расписания
  /// </summary>
  public enum AcsScheduleType {
    /// <summary>
    /// День проходов
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_TYPE_DAY")] Day = 0,
    /// <summary>
    /// Мультидневное расписание проходов
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_TYPE_MULTI_DAY")] MultiDay = 1,
    /// <summary>
    /// Недельное расписание проходов
    /// </summary>
    [pbr::OriginalName("ACS_SCHEDULE_TYPE_WEEK")] Week = 2,
  }

  /// <summary>
  /// Тип интервалов времени в расписании (если тип "week", то ACS_TIME_INTERVAL_TYPE_PASS неприменим)
  /// </summary>
  public enum AcsTimeIntervalType {
    /// <summary>
    /// Разрешен проход
    /// </summary>
    [pbr::OriginalName("ACS_TIME_INTERVAL_TYPE_PASS")] Pass = 0,
    /// <summary>
    /// Разрешен вход
    /// </summary>
    [pbr::OriginalName("ACS_TIME_INTERVAL_TYPE_ENTRY")] Entry = 1,
    /// <summary>
    /// Разрешен выход
    /// </summary>
    [pbr::OriginalName("ACS_TIME_INTERVAL_TYPE_EXIT")] Exit = 2,
    /// <summary>
    /// Обслуживание
    /// </summary>
    [pbr::OriginalName("ACS_TIME_INTERVAL_TYPE_SERVICE")] Service = 3,
  }

  /// <summary>
  /// Состояние алкотестирования
  /// </summary>
  public enum AlcoCheckState {
    /// <summary>
    /// Алкотест не нужен
    /// </summary>
    [pbr::OriginalName("ALCO_CHECK_STATE_NOT_REQUIRED")] NotRequired = 0,
    /// <summary>
    /// Алкотест пройден, проход разрешён
    /// </summary>
    [pbr::OriginalName("ALCO_CHECK_STATE_CHECK_PERFORMED")] CheckPerformed = 1,
    /// <summary>
    /// Пользователь нажал 'Отказаться', проход не разрешён
    /// </summary>
    [pbr::OriginalName("ALCO_CHECK_STATE_CHECK_REFUSED")] CheckRefused = 2,
    /// <summary>
    /// Не удалось связаться с алкотестером, проход не разрешен
    /// </summary>
    [pbr::OriginalName("ALCO_CHECK_STATE_COMMUNICATION_FAILURE")] CommunicationFailure = 3,
    /// <summary>
    /// Ежедневное алкотестирование не подтверждено
    /// </summary>
    [pbr::OriginalName("ALCO_CHECK_STATE_DAILY_ALCOTESTING_NOT_CONFIRMED")] DailyAlcotestingNotConfirmed = 4,
  }

  /// <summary>
  /// Критерии фильтра сотрудников по назначению в организации
  /// </summary>
  public enum AssignmentFilter {
    /// <summary>
    /// По должности
    /// </summary>
    [pbr::OriginalName("ASSIGNMENT_FILTER_POSITION")] Position = 0,
    /// <summary>
    /// По группе
    /// </summary>
    [pbr::OriginalName("ASSIGNMENT_FILTER_GROUP")] Group = 1,
    /// <summary>
    /// По кодам должностей
    /// </summary>
    [pbr::OriginalName("ASSIGNMENT_FILTER_POSITION_CODE")] PositionCode = 2,
  }

  /// <summary>
  /// Версия протокола BAS-IP
  /// </summary>
  public enum BasIPVersion {
    /// <summary>
    /// Версия протокола ver.1.0
    /// </summary>
    [pbr::OriginalName("BAS_I_P_VERSION_VER1")] Ver1 = 0,
    /// <summary>
    /// Версия протокола ver.2.0
    /// </summary>
    [pbr::OriginalName("BAS_I_P_VERSION_VER2")] Ver2 = 1,
    /// <summary>
    /// Версия протокола ver.3.0
    /// </summary>
    [pbr::OriginalName("BAS_I_P_VERSION_VER3")] Ver3 = 2,
  }

  /// <summary>
  /// Блокирующие данные
  /// </summary>
  public enum BlockData {
    /// <summary>
    /// Тип блокирующих данных для принуд. блокировки НЕ ИСПОЛЬЗУЕТСЯ
    /// </summary>
    [pbr::OriginalName("BLOCK_DATA_NONE")] None = 0,
    /// <summary>
    /// Тип блокирующих данных для принуд. блокировки ключ
    /// </summary>
    [pbr::OriginalName("BLOCK_DATA_KEY")] Key = 1,
    /// <summary>
    /// Тип блокирующих данных для принуд. блокировки биометрия
    /// </summary>
    [pbr::OriginalName("BLOCK_DATA_BIOMETRIC")] Biometric = 2,
  }

  /// <summary>
  /// Пользовательский режим управления доступом к боксам
  /// </summary>
  public enum BoxAccessLevelMode {
    /// <summary>
    /// Пользовательский режим доступа к боксам
    /// </summary>
    [pbr::OriginalName("BOX_ACCESS_LEVEL_MODE_USER")] User = 0,
    /// <summary>
    /// Открыт доступ ко всем боксам
    /// </summary>
    [pbr::OriginalName("BOX_ACCESS_LEVEL_MODE_FULL_ACCESS")] FullAccess = 1,
  }

  /// <summary>
  /// Тип поля сортировки филиалов
  /// </summary>
  public enum BranchSortedColumn {
    /// <summary>
    /// Не сортировать
    /// </summary>
    [pbr::OriginalName("BRANCH_SORTED_COLUMN_NONE")] None = 0,
    /// <summary>
    /// Сортировать по названию
    /// </summary>
    [pbr::OriginalName("BRANCH_SORTED_COLUMN_NAME")] Name = 1,
    /// <summary>
    /// Сортировать по комментарию
    /// </summary>
    [pbr::OriginalName("BRANCH_SORTED_COLUMN_COMMENT")] Comment = 2,
  }

  /// <summary>
  /// Способ наложения ограничения(создание/удаление)
  /// </summary>
  public enum CUDType {
    /// <summary>
    /// Тип данных создания
    /// </summary>
    [pbr::OriginalName("C_U_D_TYPE_CREATE")] Create = 0,
    /// <summary>
    /// Тип данных удаления
    /// </summary>
    [pbr::OriginalName("C_U_D_TYPE_DELETE")] Delete = 1,
  }

  /// <summary>
  /// Тип камеры
  /// </summary>
  public enum CameraProductType {
    /// <summary>
    /// Облачный сервис камер
    /// </summary>
    [pbr::OriginalName("CAMERA_PRODUCT_TYPE_IVIDEON")] Ivideon = 0,
    /// <summary>
    /// Тип камер для поддержки протокола Panasonic камер
    /// </summary>
    [pbr::OriginalName("CAMERA_PRODUCT_TYPE_PANASONIC")] Panasonic = 1,
    /// <summary>
    /// Тип камер для поддержки протокола ISS камер
    /// </summary>
    [pbr::OriginalName("CAMERA_PRODUCT_TYPE_ISS")] Iss = 2,
    /// <summary>
    /// Тип камер для поддержки протокола nuuo camera server
    /// </summary>
    [pbr::OriginalName("CAMERA_PRODUCT_TYPE_NUUO")] Nuuo = 3,
    /// <summary>
    /// Тип камер для поддержки протокола NtechLab камер
    /// </summary>
    [pbr::OriginalName("CAMERA_PRODUCT_TYPE_NTECH_LAB")] NtechLab = 4,
    /// <summary>
    /// TRASSIR (серия TR)
    /// </summary>
    [pbr::OriginalName("CAMERA_PRODUCT_TYPE_TRASSIR")] Trassir = 5,
  }

  /// <summary>
  /// Тип поля сортировки типов карт
  /// </summary>
  public enum CardTypeSortedColumn {
    /// <summary>
    /// Не сортировать
    /// </summary>
    [pbr::OriginalName("CARD_TYPE_SORTED_COLUMN_NONE")] None = 0,
    /// <summary>
    /// Сортировать по названию
    /// </summary>
    [pbr::OriginalName("CARD_TYPE_SORTED_COLUMN_NAME")] Name = 1,
    /// <summary>
    /// Сортировать по комментарию
    /// </summary>
    [pbr::OriginalName("CARD_TYPE_SORTED_COLUMN_COMMENT")] Comment = 2,
  }

  /// <summary>
  /// Тип идентификации сотрудника на контроллере или видеоконтроллере
  /// </summary>
  public enum ControllerIdentificationType {
    /// <summary>
    /// Не определен
    /// </summary>
    [pbr::OriginalName("CONTROLLER_IDENTIFICATION_TYPE_NONE")] None = 0,
    /// <summary>
    /// Лицо
    /// </summary>
    [pbr::OriginalName("CONTROLLER_IDENTIFICATION_TYPE_FACE")] Face = 1,
    /// <summary>
    /// Данные транспортного средства
    /// </summary>
    [pbr::OriginalName("CONTROLLER_IDENTIFICATION_TYPE_VEHICLE")] Vehicle = 2,
    /// <summary>
    /// Данные об уровне алкоголя
    /// </summary>
    [pbr::OriginalName("CONTROLLER_IDENTIFICATION_TYPE_ALCO")] Alco = 4,
    /// <summary>
    /// Отпечаток пальца
    /// </summary>
    [pbr::OriginalName("CONTROLLER_IDENTIFICATION_TYPE_FINGER")] Finger = 8,
    /// <summary>
    /// Весы
    /// </summary>
    [pbr::OriginalName("CONTROLLER_IDENTIFICATION_TYPE_SCALES")] Scales = 16,
  }

  /// <summary>
  /// Тип настраиваемого дня
  /// </summary>
  public enum CustomizableDayType {
    /// <summary>
    /// Праздник
    /// </summary>
    [pbr::OriginalName("CUSTOMIZABLE_DAY_TYPE_HOLIDAY")] Holiday = 0,
    /// <summary>
    /// Перенос выходного дня
    /// </summary>
    [pbr::OriginalName("CUSTOMIZABLE_DAY_TYPE_TRANSFER")] Transfer = 1,
  }

  /// <summary>
  /// Тип дня
  /// </summary>
  public enum DayForm {
    /// <summary>
    /// Рабочий день
    /// </summary>
    [pbr::OriginalName("DAY_FORM_WEEKDAY")] Weekday = 0,
    /// <summary>
    /// Выходной день
    /// </summary>
    [pbr::OriginalName("DAY_FORM_WEEKEND")] Weekend = 1,
    /// <summary>
    /// Праздник
    /// </summary>
    [pbr::OriginalName("DAY_FORM_HOLIDAY")] Holiday = 2,
  }

  /// <summary>
  /// В какое время сопровождающий ожидается 
  /// </summary>
  public enum DayMode {
    /// <summary>
    /// Не ожидается присутствие сопровождающего
    /// </summary>
    [pbr::OriginalName("DAY_MODE_ABSENT")] Absent = 0,
    /// <summary>
    /// Только если рядом сопровождающего
    /// </summary>
    [pbr::OriginalName("DAY_MODE_BY_THE_PRESENCE")] ByThePresence = 1,
    /// <summary>
    /// На графике сопровождающего
    /// </summary>
    [pbr::OriginalName("DAY_MODE_ON_SCHEDULE")] OnSchedule = 2,
  }

  /// <summary>
  /// Перечисление состояний устройств
  /// </summary>
  public enum DeviceStateEnum {
    /// <summary>
    /// Нормальное состояние устройства
    /// </summary>
    [pbr::OriginalName("DEVICE_STATE_ENUM_OK")] Ok = 0,
    /// <summary>
    /// Неисправность устройства
    /// </summary>
    [pbr::OriginalName("DEVICE_STATE_ENUM_MALFUNCTION")] Malfunction = 1,
    /// <summary>
    /// Состояние "Неверный тип драйвера"
    /// </summary>
    [pbr::OriginalName("DEVICE_STATE_ENUM_WRONG_DRIVER_TYPE")] WrongDriverType = 2,
    /// <summary>
    /// Устройство активируется
    /// </summary>
    [pbr::OriginalName("DEVICE_STATE_ENUM_ACTIVATING")] Activating = 3,
    /// <summary>
    /// Устройство деактивируется
    /// </summary>
    [pbr::OriginalName("DEVICE_STATE_ENUM_SHUTDOWNING")] Shutdowning = 4,
    /// <summary>
    /// Устройство деактивировано
    /// </summary>
    [pbr::OriginalName("DEVICE_STATE_ENUM_SHUTDOWNED")] Shutdowned = 5,
  }

  /// <summary>
  /// Типы видов в элементе словаря
  /// </summary>
  public enum DictionaryElementInfoType {
    /// <summary>
    /// Обычный вид, без доп. параметров
    /// </summary>
    [pbr::OriginalName("DICTIONARY_ELEMENT_INFO_TYPE_DEF")] Def = 0,
    /// <summary>
    /// Элемент словаря с уровнем безопасности
    /// </summary>
    [pbr::OriginalName("DICTIONARY_ELEMENT_INFO_TYPE_SECURITY")] Security = 1,
    /// <summary>
    /// Элемент словаря с проверкой для организации
    /// </summary>
    [pbr::OriginalName("DICTIONARY_ELEMENT_INFO_TYPE_ORGANIZATION")] Organization = 2,
  }

  /// <summary>
  /// Тип поля сортировки элементов словаря
  /// </summary>
  public enum DictionaryElementSortedColumn {
    /// <summary>
    /// Не сортировать
    /// </summary>
    [pbr::OriginalName("DICTIONARY_ELEMENT_SORTED_COLUMN_NONE")] None = 0,
    /// <summary>
    /// Сортировать по названию
    /// </summary>
    [pbr::OriginalName("DICTIONARY_ELEMENT_SORTED_COLUMNNAME")] Name = 1,
    /// <summary>
    /// Сортировать по описанию
    /// </summary>
    [pbr::OriginalName("DICTIONARY_ELEMENT_SORTED_COLUMN_DESCRIPTION")] Description = 2,
  }

  /// <summary>
  /// Тип словаря
  /// </summary>
  public enum DictionaryType {
    /// <summary>
    /// Словарь вид документа
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_DOCUMENT_TYPE")] DocumentType = 0,
    /// <summary>
    /// Словарь значимость
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_SIGNIFICANCE")] Significance = 1,
    /// <summary>
    /// Словарь должность
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_POSITION")] Position = 2,
    /// <summary>
    /// Словарь месторасположение
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_LOCATION")] Location = 3,
    /// <summary>
    /// Словарь уточнение места (например, номер корпуса здания и т.д.)
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_LOCATION_CLARIFICATION")] LocationClarification = 4,
    /// <summary>
    /// Словарь группа охраны
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_SECURITY_GROUP")] SecurityGroup = 5,
    /// <summary>
    /// Словарь вид происшествия
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_INCIDENT_TYPE")] IncidentType = 6,
    /// <summary>
    /// Словарь характер происшествия
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_INCIDENT_NATURE")] IncidentNature = 7,
    /// <summary>
    /// Словарь способ хищения
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_THEFT_METHOD")] TheftMethod = 8,
    /// <summary>
    /// Словарь организация
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_ORGANIZATION")] Organization = 9,
    /// <summary>
    /// Словарь подразделение
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_SUBDIVISION")] Subdivision = 10,
    /// <summary>
    /// Словарь статус лица
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_STATUS_OF_PERSON")] StatusOfPerson = 11,
    /// <summary>
    /// Словарь вид наказаний
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_PUNISHMENT")] Punishment = 12,
    /// <summary>
    /// Словарь вид уст. задержания
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_DETENTION")] Detention = 13,
    /// <summary>
    /// Словарь кому передана ценность
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_WHO_TRANSFERRED_WEALTH")] WhoTransferredWealth = 14,
    /// <summary>
    /// Словарь кому передан док-т
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_WHO_TRANSFERRED_DOCUMENT")] WhoTransferredDocument = 15,
    /// <summary>
    /// Словарь кому передан док-т на задержанного
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_WHO_TRANSFERRED_DECISION_DOCUMENT")] WhoTransferredDecisionDocument = 16,
    /// <summary>
    /// Словарь вид удост. личности
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_PERSONAL_DOCUMENT_TYPE")] PersonalDocumentType = 17,
    /// <summary>
    /// Словарь вид акта (документ привлечения закон.)
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_DECISION_DOCUMENT_TYPE")] DecisionDocumentType = 18,
    /// <summary>
    /// Словарь наказание по вынес. приговору
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_FINAL_PUNISHMENT")] FinalPunishment = 19,
    /// <summary>
    /// Словарь доп. наказание по вынес. приговору
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_EXTRA_FINAL_PUNISHMENT")] ExtraFinalPunishment = 20,
    /// <summary>
    /// Словарь мера пресечения
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_MEASURE")] Measure = 21,
    /// <summary>
    /// Словарь предмет об-ия
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_TANGIBLES")] Tangibles = 22,
    /// <summary>
    /// Словарь типа внешней организации
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_ORGANIZATION_TYPE")] OrganizationType = 23,
    /// <summary>
    /// Словарь типа транспорта
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_VEHICLE_TYPE")] VehicleType = 24,
    /// <summary>
    /// Словарь филиала
    /// </summary>
    [pbr::OriginalName("DICTIONARY_TYPE_BRANCH")] Branch = 25,
  }

  /// <summary>
  /// Типы паспортных документов
  /// </summary>
  public enum DocumentType {
    /// <summary>
    /// Паспорт гражданина РФ
    /// </summary>
    [pbr::OriginalName("DOCUMENT_TYPE_PASSPORT")] Passport = 0,
    /// <summary>
    /// Водительское удостоверение
    /// </summary>
    [pbr::OriginalName("DOCUMENT_TYPE_DRIVER_LICENSE")] DriverLicense = 1,
    /// <summary>
    /// Заграничный паспорт гражданина РФ
    /// </summary>
    [pbr::OriginalName("DOCUMENT_TYPE_FOREIGN_PASSPORT")] ForeignPassport = 2,
  }

  /// <summary>
  /// Тип Владельца электропочты
  /// </summary>
  public enum EmailAddressOwner {
    /// <summary>
    /// Владелец - сотрудник
    /// </summary>
    [pbr::OriginalName("EMAIL_ADDRESS_OWNER_EMPLOYEE")] Employee = 0,
  }

  /// <summary>
  /// Уровень защиты для типа исполнительного устройства "Электронная эмиссионная защелка"
  /// </summary>
  public enum EmissionProtectionLevel {
    /// <summary>
    /// Первый уровень защиты
    /// </summary>
    [pbr::OriginalName("EMISSION_PROTECTION_LEVEL_SL1")] Sl1 = 0,
    /// <summary>
    /// Третий уровень защиты
    /// </summary>
    [pbr::OriginalName("EMISSION_PROTECTION_LEVEL_SL3")] Sl3 = 1,
  }

  #endregion

}

#endregion Designer generated code
