#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {
#region Messages
#region Enums
/// <summary>
/// тип сообщения
/// </summary>
public enum LogMsgType {
  [pbr::OriginalName("LOG_MSG_TYPE_RECODED_NONE")] RecodedNone = 0,
  [pbr::OriginalName("LOG_MSG_TYPE_INFORMATION")] Information = 1,
  [pbr::OriginalName("LOG_MSG_TYPE_WARNING")] Warning = 2,
  [pbr::OriginalName("LOG_MSG_TYPE_ERROR")] Error = 3,
  [pbr::OriginalName("LOG_MSG_TYPE_ALARM")] Alarm = 4,
}
/// <summary>
/// Subject kinds that a log entry can refer to. A value of 0 means the entry has no subject, and
/// the other values are not flags.
/// </summary>
public enum LogSubjectType {
  [pbr::OriginalName("LOG_SUBJECT_TYPE_NONE")] None = 0,
  [pbr::OriginalName("LOG_SUBJECT_TYPE_OPERATOR")] Operator = 1,
  [pbr::OriginalName("LOG_SUBJECT_TYPE_OPERATOR_GROUP")] OperatorGroup = 2,
  [pbr::OriginalName("LOG_SUBJECT_TYPE_EMPLOYEE")] Employee = 3,
  [pbr::OriginalName("LOG_SUBJECT_TYPE_EMPLOYEE_GROUP")] EmployeeGroup = 4,
}
/// <summary>
/// Тип идентификации
/// </summary>
public enum MainIdentificationType {
  /// <summary>
  /// нет идентификации
  /// </summary>
  [pbr::OriginalName("MAIN_IDENTIFICATION_TYPE_NONE")] None = 0,
  /// <summary>
  /// по карте
  /// </summary>
  [pbr::OriginalName("MAIN_IDENTIFICATION_TYPE_CARD")] Card = 1,
  /// <summary>
  /// The values 2 and 4 leave out 3, so with Card = 1 the set reads as single bits. No combined
  /// value is declared, and any code that tests the bits has to accept undeclared sums such as 6.
  /// </summary>
  [pbr::OriginalName("MAIN_IDENTIFICATION_TYPE_FACE_SOURCE_SERVER")] FaceSourceServer = 2,
  /// <summary>
  /// This must stay 4 and not 3. Changing it would alter the number sent on the wire for
  /// controller-side face identification and break peers that read the old number.
  /// </summary>
  [pbr::OriginalName("MAIN_IDENTIFICATION_TYPE_FACE_SOURCE_CONTROLLER")] FaceSourceController = 4,
}
/// <summary>
/// Состояние синхронизации
/// </summary>
public enum NTechLabConfigSyncState {
  /// <summary>
  /// Ok is 0, so a message that never set this field reads as synchronized. Only the nonzero values
  /// report a failure.
  /// </summary>
  [pbr::OriginalName("N_TECH_LAB_CONFIG_SYNC_STATE_OK")] Ok = 0,
  [pbr::OriginalName("N_TECH_LAB_CONFIG_SYNC_STATE_SERVICE_NOT_AVAILABLE")] ServiceNotAvailable = 1,
  [pbr::OriginalName("N_TECH_LAB_CONFIG_SYNC_STATE_INVALID_CREDENTIALS")] InvalidCredentials = 2,
  [pbr::OriginalName("N_TECH_LAB_CONFIG_SYNC_STATE_API_CALL_ERROR")] ApiCallError = 3,
}
/// <summary>
/// формат отображения имени сотрудника
/// </summary>
public enum NameFormatType {
  /// <summary>
  /// пустая строка
  /// </summary>
  [pbr::OriginalName("NAME_FORMAT_TYPE_EMPTY")] Empty = 0,
  /// <summary>
  /// фамилия, имя, отчество
  /// </summary>
  [pbr::OriginalName("NAME_FORMAT_TYPE_FORMAT1")] Format1 = 1,
  /// <summary>
  /// фамилия и одна буква имени
  /// </summary>
  [pbr::OriginalName("NAME_FORMAT_TYPE_FORMAT2")] Format2 = 2,
  /// <summary>
  /// фамилия и имя
  /// </summary>
  [pbr::OriginalName("NAME_FORMAT_TYPE_FORMAT3")] Format3 = 3,
  /// <summary>
  /// имя, фамилия
  /// </summary>
  [pbr::OriginalName("NAME_FORMAT_TYPE_FORMAT4")] Format4 = 4,
  /// <summary>
  /// имя и фамилия
  /// </summary>
  [pbr::OriginalName("NAME_FORMAT_TYPE_FORMAT5")] Format5 = 5,
}
/// <summary>
/// Результат операции
/// </summary>
public enum OperationResultType {
  /// <summary>
  /// успешный
  /// </summary>
  [pbr::OriginalName("OPERATION_RESULT_TYPE_SUCCESS")] Success = 0,
  /// <summary>
  /// неуспешный
  /// </summary>
  [pbr::OriginalName("OPERATION_RESULT_TYPE_FAULT")] Fault = 1,
}
/// <summary>
/// Тип операции
/// </summary>
public enum OperationType {
  /// <summary>
  /// вызов метода
  /// </summary>
  [pbr::OriginalName("OPERATION_TYPE_METHOD_INVOKE")] MethodInvoke = 0,
}
/// <summary>
/// Владелец организации
/// </summary>
public enum OrganizationOwner {
  /// <summary>
  /// Parent is 0, which makes it the value read when the field is absent. If Self were renumbered
  /// to 0, every message that omits the field would silently change owner.
  /// </summary>
  [pbr::OriginalName("ORGANIZATION_OWNER_PARENT")] Parent = 0,
  [pbr::OriginalName("ORGANIZATION_OWNER_SELF")] Self = 1,
}
/// <summary>
/// Сортируемый столбец организации
/// </summary>
public enum OrganiztaionSortedColumn {
  /// <summary>
  /// The column keeps the spelling "Organiztaion" in both the type name and the wire name. JSON
  /// serialization uses the wire name, so that spelling has to stay exactly as it is.
  /// </summary>
  [pbr::OriginalName("ORGANIZTAION_SORTED_COLUMN_NONE")] None = 0,
  [pbr::OriginalName("ORGANIZTAION_SORTED_COLUMN_NAME")] Name = 1,
  [pbr::OriginalName("ORGANIZTAION_SORTED_COLUMN_DESCRIPTION")] Description = 2,
}
/// <summary>
/// типы тип владельца
/// </summary>
public enum OwnerFieldType {
  /// <summary>
  /// This is the only value, and it is 0. An unset field and an explicit Employee cannot be told
  /// apart on the wire.
  /// </summary>
  [pbr::OriginalName("OWNER_FIELD_TYPE_EMPLOYEE")] Employee = 0,
}
/// <summary>
/// тип владельца
/// </summary>
public enum OwnerType {
  /// <summary>
  /// This is the only value, and it is 0, so every message carries AccessLevel whether or not it
  /// was set.
  /// </summary>
  [pbr::OriginalName("OWNER_TYPE_ACCESS_LEVEL")] AccessLevel = 0,
}
/// <summary>
/// Тип фона
/// </summary>
public enum PassBackgroundType {
  /// <summary>
  /// Нет
  /// </summary>
  [pbr::OriginalName("PASS_BACKGROUND_TYPE_NONE")] None = 0,
  /// <summary>
  /// Цвет
  /// </summary>
  [pbr::OriginalName("PASS_BACKGROUND_TYPE_COLOR")] Color = 1,
  /// <summary>
  /// Изображение
  /// </summary>
  [pbr::OriginalName("PASS_BACKGROUND_TYPE_IMAGE")] Image = 2,
}
/// <summary>
/// Ввод по правилу двух лиц
/// </summary>
public enum PassageByRuleOfTwoPersonsMode {
  /// <summary>
  /// Выключен
  /// </summary>
  [pbr::OriginalName("PASSAGE_BY_RULE_OF_TWO_PERSONS_MODE_OFF")] Off = 0,
  /// <summary>
  /// Ожидание прикладывания карты или считывания лица первого лица
  /// </summary>
  [pbr::OriginalName("PASSAGE_BY_RULE_OF_TWO_PERSONS_MODE_FIRST_PERSON")] FirstPerson = 1,
  /// <summary>
  /// Ожидание прикладывания карты или считывания лица второго лица
  /// </summary>
  [pbr::OriginalName("PASSAGE_BY_RULE_OF_TWO_PERSONS_MODE_SECOND_PERSON")] SecondPerson = 2,
  /// <summary>
  /// Идет регистрация прохода двух лиц
  /// </summary>
  [pbr::OriginalName("PASSAGE_BY_RULE_OF_TWO_PERSONS_MODE_DOUBLE_PASS")] DoublePass = 3,
}
/// <summary>
/// Типы владельца телефонного номера
/// </summary>
public enum PhoneNumberOwner {
  /// <summary>
  /// This is the single value and also the default, so absence and Employee look the same on the
  /// wire.
  /// </summary>
  [pbr::OriginalName("PHONE_NUMBER_OWNER_EMPLOYEE")] Employee = 0,
}
/// <summary>
/// Тип пометки фотографии
/// </summary>
public enum PhotoMarker {
  /// <summary>
  /// нет пометки
  /// </summary>
  [pbr::OriginalName("PHOTO_MARKER_NONE")] None = 0,
  /// <summary>
  /// биометрическая
  /// </summary>
  [pbr::OriginalName("PHOTO_MARKER_BIOMETRIC")] Biometric = 1,
}
/// <summary>
/// типы владельца фотографии
/// </summary>
public enum PhotoOwnerType {
  /// <summary>
  /// сотрудник
  /// </summary>
  [pbr::OriginalName("PHOTO_OWNER_TYPE_EMPLOYEE")] Employee = 0,
  /// <summary>
  /// фотография автомобиля
  /// </summary>
  [pbr::OriginalName("PHOTO_OWNER_TYPE_VEHICLE")] Vehicle = 1,
}
/// <summary>
/// Типы передачи данных карт и отпечатков пальцев
/// </summary>
public enum ProcessingData {
  /// <summary>
  /// Zero means nothing was chosen. Keys = 1 and Faces = 2 add up to All = 3, so the values can be
  /// combined as bits.
  /// </summary>
  [pbr::OriginalName("PROCESSING_DATA_RECODED_NONE")] RecodedNone = 0,
  /// <summary>
  /// только ключи
  /// </summary>
  [pbr::OriginalName("PROCESSING_DATA_KEYS")] Keys = 1,
  /// <summary>
  /// только фотографии
  /// </summary>
  [pbr::OriginalName("PROCESSING_DATA_FACES")] Faces = 2,
  /// <summary>
  /// всё
  /// </summary>
  [pbr::OriginalName("PROCESSING_DATA_ALL")] All = 3,
}
/// <summary>
/// типы профилей карт
/// </summary>
public enum ProfileType {
  /// <summary>
  /// тип не задан
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_RECODED_NONE")] RecodedNone = 0,
  /// <summary>
  /// карта Mifare
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_MIFARE")] Mifare = 1,
  /// <summary>
  /// Apple/Google Pay
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_APPLE_GOOGLE_PAY")] AppleGooglePay = 2,
  /// <summary>
  /// Beltano Access Mobile
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_RUS_GUARD_ACCESS_MOBILE")] BeltaNoAccessMobile = 4,
}
/// <summary>
/// типы профилей карт для фильтра
/// </summary>
public enum ProfileTypeFilter {
  /// <summary>
  /// типы не заданы
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_FILTER_RECODED_NONE")] RecodedNone = 0,
  /// <summary>
  /// карта Mifare
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_FILTER_MIFARE")] Mifare = 1,
  /// <summary>
  /// Apple/Google Pay
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_FILTER_GOOGLE_ANDROID_PAY")] GoogleAndroidPay = 2,
  /// <summary>
  /// Beltano Access Mobile
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_FILTER_RUS_GUARD_ACCESS_MOBILE")] BeltaNoAccessMobile = 4,
  /// <summary>
  /// All = 7 is the sum 1 + 2 + 4 of the three profile bits, so it selects every one. A new profile
  /// has to take the next free bit, 8, and All would then have to become 15.
  /// </summary>
  [pbr::OriginalName("PROFILE_TYPE_FILTER_ALL")] All = 7,
}
/// <summary>
/// режим установления соединения
/// </summary>
public enum RFIDAuthMode {
  /// <summary>
  /// авторизация по TID
  /// </summary>
  [pbr::OriginalName("RFID_AUTH_MODE_TID")] Tid = 0,
  /// <summary>
  /// авторизация по EPC-PASS
  /// </summary>
  [pbr::OriginalName("RFID_AUTH_MODE_EPC_PASS")] EpcPass = 1,
}
/// <summary>
/// Режим доступа к данным метки
/// </summary>
public enum RFIDDataAccessMode {
  /// <summary>
  /// Ожидать разрешения сервера
  /// </summary>
  [pbr::OriginalName("RFID_DATA_ACCESS_BLOCK")] RfidDataAccessBlock = 0,
  /// <summary>
  /// Разрешить однократный доступ
  /// </summary>
  [pbr::OriginalName("RFID_AUTH_MODE_EPC_BLOCK_FOREVER")] RfidAuthModeEpcBlockForever = 1,
}
/// <summary>
/// типы исполнительных действий для реакции на событие
/// </summary>
public enum ReactionActionType {
  /// <summary>
  /// отправить СМС
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_SEND_SMS")] SendSms = 0,
  /// <summary>
  /// отправить e-mail
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_SEND_EMAIL")] SendEmail = 1,
  /// <summary>
  /// запустить программу
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_EXECUTE_PROGRAM")] ExecuteProgram = 2,
  /// <summary>
  /// запись видео
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_RECORD_VIDEO")] RecordVideo = 3,
  /// <summary>
  /// отправить отчет
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_SEND_REPORT")] SendReport = 4,
  /// <summary>
  /// скомандовать исполнительному устройству
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_SEND_COMMAND")] SendCommand = 5,
  /// <summary>
  /// очистить логи прохождения
  /// </summary>
  [pbr::OriginalName("REACTION_ACTION_TYPE_CLEAR_LOGS")] ClearLogs = 6,
}
/// <summary>
/// Тип события реакции
/// </summary>
public enum ReactionEventType {
  /// <summary>
  /// событие от устройств (используется ReactionEventFromDevices)
  /// </summary>
  [pbr::OriginalName("REACTION_EVENT_TYPE_EVENTS_FROM_DEVICES")] EventsFromDevices = 0,
  /// <summary>
  /// событие из планировщика (используется ReactionEventFromTaskScheduler
  /// </summary>
  [pbr::OriginalName("REACTION_EVENT_TYPE_TASK_SCHEDULER")] TaskScheduler = 1,
}
/// <summary>
/// Сортируемая колонка в журнале реакций
/// </summary>
public enum ReactionLogMessageSortedColumn {
  /// <summary>
  /// None = 0 means no sort column. A request that leaves the field unset therefore asks for no
  /// ordering.
  /// </summary>
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_NONE")] None = 0,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_ID")] Id = 1,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_DATE_TIME")] DateTime = 2,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_STATUS")] Status = 3,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_REACTION_NAME")] ReactionName = 4,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_REACTION_EVENT_NAME")] ReactionEventName = 5,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_REACTION_ACTION_NAME")] ReactionActionName = 6,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_DETAILS")] Details = 7,
  [pbr::OriginalName("REACTION_LOG_MESSAGE_SORTED_COLUMN_PROC_ID")] ProcId = 8,
}
/// <summary>
/// Ключ с фототом идентификированного лица
/// </summary>
public enum RecognitionMarker {
  /// <summary>
  /// Iss is 0, which makes it the value assumed whenever the marker is missing from a message.
  /// </summary>
  [pbr::OriginalName("RECOGNITION_MARKER_ISS")] Iss = 0,
  [pbr::OriginalName("RECOGNITION_MARKER_NTECH_LAB")] NtechLab = 1,
}
/// <summary>
/// Kinds of resource. Driver is 0 and is therefore the default for an unset field.
/// </summary>
public enum ResourceType {
  [pbr::OriginalName("RESOURCE_TYPE_DRIVER")] Driver = 0,
  [pbr::OriginalName("RESOURCE_TYPE_SERVER")] Server = 1,
  [pbr::OriginalName("RESOURCE_TYPE_NET")] Net = 2,
  [pbr::OriginalName("RESOURCE_TYPE_ZONE")] Zone = 3,
  [pbr::OriginalName("RESOURCE_TYPE_COMMON_INTERFACE")] CommonInterface = 4,
}
/// <summary>
/// тип дополнительных полей
/// </summary>
public enum SavedFieldContext {
  /// <summary>
  /// None = 0 is read when a message leaves the context unset.
  /// </summary>
  [pbr::OriginalName("SAVED_FIELD_CONTEXT_NONE")] None = 0,
  [pbr::OriginalName("SAVED_FIELD_CONTEXT_EMPLOYEE")] Employee = 1,
  [pbr::OriginalName("SAVED_FIELD_CONTEXT_EMPLOYEE_GROUP")] EmployeeGroup = 2,
}
/// <summary>
/// соотношения сторон видеосюжета
/// </summary>
public enum ScreenAspectRatio {
  /// <summary>
  /// 16:9 is 0, so it is the aspect ratio taken when none is sent.
  /// </summary>
  [pbr::OriginalName("SCREEN_ASPECT_RATIO_ASPECT_RATIO16X9")] AspectRatio16X9 = 0,
  [pbr::OriginalName("SCREEN_ASPECT_RATIO_ASPECT_RATIO16X10")] AspectRatio16X10 = 1,
  [pbr::OriginalName("SCREEN_ASPECT_RATIO_ASPECT_RATIO4X3")] AspectRatio4X3 = 2,
}
/// <summary>
/// Content shown in a screen cell. None = 0 is an empty cell and the default.
/// </summary>
public enum ScreenCellContentType {
  [pbr::OriginalName("SCREEN_CELL_CONTENT_TYPE_NONE")] None = 0,
  /// <summary>
  /// фотоидентификация
  /// </summary>
  [pbr::OriginalName("SCREEN_CELL_CONTENT_TYPE_PHOTOIDENTIFICATION")] Photoidentification = 1,
  /// <summary>
  /// камера из списка 
  /// </summary>
  [pbr::OriginalName("SCREEN_CELL_CONTENT_TYPE_CAMERA")] Camera = 2,
}
/// <summary>
/// Fit is 0 and is the default. Stretch has to be requested explicitly.
/// </summary>
public enum ScreenScaleMode {
  [pbr::OriginalName("SCREEN_SCALE_MODE_FIT")] Fit = 0,
  [pbr::OriginalName("SCREEN_SCALE_MODE_STRETCH")] Stretch = 1,
}
/// <summary>
/// Способ поиска пользователей
/// </summary>
public enum SearchWay {
  /// <summary>
  /// Fio is 0, so a search that does not say which field to use searches by this one.
  /// </summary>
  [pbr::OriginalName("SEARCH_WAY_FIO")] Fio = 0,
  [pbr::OriginalName("SEARCH_WAY_TABLE_NUMBER")] TableNumber = 1,
  [pbr::OriginalName("SEARCH_WAY_KEYS")] Keys = 2,
  [pbr::OriginalName("SEARCH_WAY_EMAIL")] Email = 3,
  [pbr::OriginalName("SEARCH_WAY_PHONE")] Phone = 4,
  [pbr::OriginalName("SEARCH_WAY_BIRTHDAY")] Birthday = 5,
  [pbr::OriginalName("SEARCH_WAY_PASSPORT_NUMBER")] PassportNumber = 6,
  [pbr::OriginalName("SEARCH_WAY_ADD_FIELD")] AddField = 7,
  [pbr::OriginalName("SEARCH_WAY_INTERNATIONAL_NUMBER")] InternationalNumber = 8,
  [pbr::OriginalName("SEARCH_WAY_DRIVING_LICENSE_NUMBER")] DrivingLicenseNumber = 9,
}
/// <summary>
/// Name is 0 and is the default vehicle search field.
/// </summary>
public enum SearchWayVehicle {
  [pbr::OriginalName("SEARCH_WAY_VEHICLE_NAME")] Name = 0,
  [pbr::OriginalName("SEARCH_WAY_VEHICLE_REG_NUMBER")] RegNumber = 1,
  [pbr::OriginalName("SEARCH_WAY_VEHICLE_BRAND")] Brand = 2,
  [pbr::OriginalName("SEARCH_WAY_VEHICLE_KEYS")] Keys = 3,
  [pbr::OriginalName("SEARCH_WAY_VEHICLE_COLOR")] Color = 4,
}
/// <summary>
/// тип аутентификации сектора
/// </summary>
public enum SectorAuthentication {
  /// <summary>
  /// Защита передачи данных и UID
  /// </summary>
  [pbr::OriginalName("SECTOR_AUTHENTICATION_PROTECTION_DATA_AND_UID")] ProtectionDataAndUid = 0,
  /// <summary>
  /// Защиты передачи данных
  /// </summary>
  [pbr::OriginalName("SECTOR_AUTHENTICATION_PROTECTION_DATA")] ProtectionData = 1,
  /// <summary>
  /// Защита передачи данных или UID
  /// </summary>
  [pbr::OriginalName("SECTOR_AUTHENTICATION_PROTECTION_DATA_OR_UID")] ProtectionDataOrUid = 2,
  /// <summary>
  /// всего лишь сектор
  /// </summary>
  [pbr::OriginalName("SECTOR_AUTHENTICATION_SECTOR")] Sector = 3,
}
/// <summary>
/// Face is 0 and is the default when the identification type is not set.
/// </summary>
public enum ServerIdentificationType {
  [pbr::OriginalName("SERVER_IDENTIFICATION_TYPE_FACE")] Face = 0,
  [pbr::OriginalName("SERVER_IDENTIFICATION_TYPE_VEHICLE")] Vehicle = 1,
  [pbr::OriginalName("SERVER_IDENTIFICATION_TYPE_ALCOFARME")] Alcofarme = 2,
  [pbr::OriginalName("SERVER_IDENTIFICATION_TYPE_DAILY_ALCOHOL_TEST_CONFIRMATION")] DailyAlcoholTestConfirmation = 3,
}
/// <summary>
/// DeviceServer is 0, so a message that omits the server type is read as DeviceServer.
/// </summary>
public enum ServerType {
  [pbr::OriginalName("SERVER_TYPE_DEVICE_SERVER")] DeviceServer = 0,
  [pbr::OriginalName("SERVER_TYPE_OPERATION_COORDINATOR")] OperationCoordinator = 1,
  [pbr::OriginalName("SERVER_TYPE_DATA_SERVER")] DataServer = 2,
  [pbr::OriginalName("SERVER_TYPE_BELTANO_SERVER")] BeltanoServer = 3,
  [pbr::OriginalName("SERVER_TYPE_RESOURCE_BROKER")] ResourceBroker = 4,
  [pbr::OriginalName("SERVER_TYPE_CLOUD_DISPATCHER")] CloudDispatcher = 5,
}
/// <summary>
/// Режим отображения предыдущего посетителя
/// </summary>
public enum ShowPreviousVisitorMode {
  /// <summary>
  /// Ничего не отображать
  /// </summary>
  [pbr::OriginalName("SHOW_PREVIOUS_VISITOR_MODE_NONE")] None = 0,
  /// <summary>
  /// Отображать в виде окошка под графикой
  /// </summary>
  [pbr::OriginalName("SHOW_PREVIOUS_VISITOR_MODE_RIGHT")] Right = 1,
  /// <summary>
  /// Отображать в область под графикой
  /// </summary>
  [pbr::OriginalName("SHOW_PREVIOUS_VISITOR_MODE_BOTTOM")] Bottom = 2,
}
/// <summary>
/// NotRequired is 0, so an unset field asks for no encryption. The wire names of 4 and 5 keep their
/// mixed-case suffixes, and JSON must match those exactly.
/// </summary>
public enum SmtpEncryptionType {
  /// <summary>
  /// Не требуется
  /// </summary>
  [pbr::OriginalName("SMTP_ENCRYPTION_TYPE_NOT_REQUIRED")] NotRequired = 0,
  /// <summary>
  /// SSL / TLS
  /// </summary>
  [pbr::OriginalName("SMTP_ENCRYPTION_TYPE_SSL")] Ssl = 1,
  /// <summary>
  /// Явная аутентификация TLS
  /// </summary>
  [pbr::OriginalName("SMTP_ENCRYPTION_TYPE_TLS")] Tls = 2,
  /// <summary>
  /// угадать автоматически
  /// </summary>
  [pbr::OriginalName("SMTP_ENCRYPTION_TYPE_AUTO")] Auto = 3,
  /// <summary>
  /// начать TLS (использовать порт 587)
  /// </summary>
  [pbr::OriginalName("SMTP_ENCRYPTION_TYPE_StartTls")] StartTls = 4,
  /// <summary>
  /// начать TLS, только если доступно (использовать порт 25)
  /// </summary>
  [pbr::OriginalName("SMTP_ENCRYPTION_TYPE_StartTlsWhenAvailable")] StartTlsWhenAvailable = 5,
}
/// <summary>
/// порядок сортировки
/// </summary>
public enum SortOrder {
  /// <summary>
  /// None = 0 means no ordering, and it is the value used when the order is omitted.
  /// </summary>
  [pbr::OriginalName("SORT_ORDER_NONE")] None = 0,
  [pbr::OriginalName("SORT_ORDER_ASCENDING")] Ascending = 1,
  [pbr::OriginalName("SORT_ORDER_DESCENDING")] Descending = 2,
}
/// <summary>
/// New is 0, so a message that omits the state reads as New and not as Unknown = 4.
/// </summary>
public enum StateType {
  [pbr::OriginalName("STATE_TYPE_NEW")] New = 0,
  [pbr::OriginalName("STATE_TYPE_DELETING")] Deleting = 1,
  [pbr::OriginalName("STATE_TYPE_MODIFYING")] Modifying = 2,
  [pbr::OriginalName("STATE_TYPE_MODIFYING_DEVICE_IDENTIFICATOR")] ModifyingDeviceIdentificator = 3,
  [pbr::OriginalName("STATE_TYPE_UNKNOWN")] Unknown = 4,
}
/// <summary>
/// состояние архивной фотографии
/// </summary>
public enum StorageStateEnum {
  /// <summary>
  /// добавлена
  /// </summary>
  [pbr::OriginalName("STORAGE_STATE_ENUM_ADD")] Add = 0,
  /// <summary>
  /// изменена
  /// </summary>
  [pbr::OriginalName("STORAGE_STATE_ENUM_CHANGE")] Change = 1,
  /// <summary>
  /// удалена
  /// </summary>
  [pbr::OriginalName("STORAGE_STATE_ENUM_DELETE")] Delete = 2,
}
/// <summary>
/// Usb is 0 and is the default connection tag.
/// </summary>
public enum TagEnum {
  [pbr::OriginalName("TAG_ENUM_USB")] Usb = 0,
  [pbr::OriginalName("TAG_ENUM_LAN")] Lan = 1,
}
/// <summary>
/// Сортируемые столбцы
/// </summary>
public enum UserGroupSortedColumn {
  /// <summary>
  /// None = 0 means the result is unsorted.
  /// </summary>
  [pbr::OriginalName("USER_GROUP_SORTED_COLUMN_NONE")] None = 0,
  [pbr::OriginalName("USER_GROUP_SORTED_COLUMN_NAME")] Name = 1,
  [pbr::OriginalName("USER_GROUP_SORTED_COLUMN_DESCRIPTION")] Description = 2,
}
/// <summary>
/// Тип группы пользователей
/// </summary>
public enum UserGroupType {
  /// 
  /// Пользовательская
  /// 
  [pbr::OriginalName("USER_GROUP_TYPE_CUSTOM")] Custom = 0,
  /// 
  /// Администраторы
  /// 
  [pbr::OriginalName("USER_GROUP_TYPE_ADMINISTRATORS")] Administrators = 1,
}
/// <summary>
/// Сортируемый столбец
/// </summary>
public enum UserSortedColumn {
  /// <summary>
  /// None = 0 means no sort column was chosen.
  /// </summary>
  [pbr::OriginalName("USER_SORTED_COLUMN_NONE")] None = 0,
  [pbr::OriginalName("USER_SORTED_COLUMN_LOGIN")] Login = 1,
  [pbr::OriginalName("USER_SORTED_COLUMN_FULL_NAME")] FullName = 2,
  [pbr::OriginalName("USER_SORTED_COLUMN_DESCRIPTION")] Description = 3,
}
/// <summary>
/// передачи учётных данных считывателем по Wiegand
/// </summary>
public enum VehicleControllerIdentificationType {
  /// <summary>
  /// Ничего не делать
  /// </summary>
  [pbr::OriginalName("VEHICLE_CONTROLLER_IDENTIFICATION_TYPE_NONE")] None = 0,
  /// <summary>
  /// Сенсорная карта
  /// </summary>
  [pbr::OriginalName("VEHICLE_CONTROLLER_IDENTIFICATION_TYPE_CARD")] Card = 1,
  /// <summary>
  /// Весовая платформа
  /// </summary>
  [pbr::OriginalName("VEHICLE_CONTROLLER_IDENTIFICATION_TYPE_SCALES")] Scales = 2,
}
/// <summary>
/// типы фотографий
/// </summary>
public enum VehicleImageType {
  /// <summary>
  /// фотография
  /// </summary>
  [pbr::OriginalName("VEHICLE_IMAGE_TYPE_PHOTO")] Photo = 0,
}
/// <summary>
/// Тип идентификации
/// </summary>
public enum VehicleMainIdentificationType {
  /// <summary>
  /// нет идентификации
  /// </summary>
  [pbr::OriginalName("VEHICLE_MAIN_IDENTIFICATION_TYPE_NONE")] None = 0,
  /// <summary>
  /// Card, RfidSourceServer and RegNumber take the bits 1, 2 and 4, skipping 3, in the same pattern
  /// as MainIdentificationType.
  /// </summary>
  [pbr::OriginalName("VEHICLE_MAIN_IDENTIFICATION_TYPE_CARD")] Card = 1,
  [pbr::OriginalName("VEHICLE_MAIN_IDENTIFICATION_TYPE_RFID_SOURCE_SERVER")] RfidSourceServer = 2,
  [pbr::OriginalName("VEHICLE_MAIN_IDENTIFICATION_TYPE_REG_NUMBER")] RegNumber = 4,
}
/// <summary>
/// Сортируемый столбец
/// </summary>
public enum VehicleSortColumn {
  /// <summary>
  /// Name is 0, so a request without a column sorts by name. This enum has no None value, unlike
  /// the other sort columns.
  /// </summary>
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_NAME")] Name = 0,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_BRAND")] Brand = 1,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_COLOR")] Color = 2,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_LOCK")] Lock = 3,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_REGISTRATION_NUMBER")] RegistrationNumber = 4,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_GROUP_NAME")] GroupName = 5,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_MODIFICATION_TIME")] ModificationTime = 6,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_CREATION_TIME")] CreationTime = 7,
  [pbr::OriginalName("VEHICLE_SORT_COLUMN_NAME_AND_GROUP")] NameAndGroup = 8,
}
#endregion
#endregion
}
#endregion Designer generated code
