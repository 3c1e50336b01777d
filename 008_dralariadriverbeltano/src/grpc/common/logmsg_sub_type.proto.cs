#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  #region Enums
  /// <summary>
  /// Тип собственного сообщения журнала событий
  /// </summary>
  public enum LogMsgSubType {
    /// <summary>
    /// Пустое сообщение (из старого формата протокола)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RECODED_NONE")] RecodedNone = 0,
    /// <summary>
    /// Изменение состояния устройства драйвера
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEVICE_STATE_CHANGED")] DeviceStateChanged = 1,
    /// <summary>
    /// Вызов неизвестного метода драйвера
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DRIVER_METHOD_CALL")] DriverMethodCall = 2,
    /// <summary>
    /// Тревога "Вскрытие корпуса конроллера"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_TAMPER_ALARM")] ControllerTamperAlarm = 3,
    /// <summary>
    /// Норма "Вскрытие корпуса конроллера"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_TAMPER_NORM")] ControllerTamperNorm = 4,
    /// <summary>
    /// Норма "Пропадание напряжения основного источника питания контроллера"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_POWER_NORM")] ControllerPowerNorm = 5,
    /// <summary>
    /// Тревога "Пропадание напряжения основного источника питания контроллера"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_POWER_BACKUP")] ControllerPowerBackup = 6,
    /// <summary>
    /// Норма "Понижение напряжения аккамулятора контроллера"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_ACCUMULATOR_NORM")] ControllerAccumulatorNorm = 7,
    /// <summary>
    /// Тревога "Понижение напряжения аккамулятора контроллера"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_ACCUMULATOR_DISCHARGED")] ControllerAccumulatorDischarged = 8,
    /// <summary>
    /// Тревога "Короткое замыкание бесперебойного источника питания"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_POWER_CHANNEL_SHORT_CIRCUIT")] ControllerPowerChannelShortCircuit = 9,
    /// <summary>
    /// Норма "Короткое замыкание бесперебойного источника питания"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_POWER_CHANNEL_END_SHORT_CIRCUIT")] ControllerPowerChannelEndShortCircuit = 10,
    /// <summary>
    /// Тервога "Сбой контроллера (рестарт)"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_HARDWARE_FAILURE")] ControllerHardwareFailure = 11,
    /// <summary>
    /// Тревога на точке доступа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ALARM")] AccessPointAlarm = 12,
    /// <summary>
    /// Пропадание напряжения питания всех считывателей, управляемых данной точкой доступа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_BROKEN")] AccessPointBroken = 13,
    /// <summary>
    /// Постановка точки на охрану с клавиатуры
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ARMED_GUARD")] AccessPointArmedGuard = 14,
    /// <summary>
    /// Снятие точки с охраны с клавиатуры
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DISARMED_GUARD")] AccessPointDisarmedGuard = 15,
    /// <summary>
    /// Блокирование доступа на точку с клавиатуры
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_BLOCKED")] AccessPointBlocked = 16,
    /// <summary>
    /// Снятие блокирования доступа на точку  с клавиатуры
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_UNBLOCKED")] AccessPointUnblocked = 17,
    /// <summary>
    /// Отказ в постановке в охранный режим (отсутствии ответа прав доступа)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ARM_GUARD_DENIED_ACCESS")] AccessPointArmGuardDeniedAccess = 18,
    /// <summary>
    /// Отказ блокирования доступа на точку (отсутствии ответа прав доступа)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_BLOCK_DENIED_ACCESS")] AccessPointBlockDeniedAccess = 19,
    /// <summary>
    /// Отказ в постановке в охранный режим (открытом входе, замке и т.п.)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ARM_GUARD_DENIED_SENSOR")] AccessPointArmGuardDeniedSensor = 20,
    /// <summary>
    /// Открывание точки внешним контроллером по тревоге
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EMERGENCY_OPENED")] AccessPointEmergencyOpened = 21,
    /// <summary>
    /// Закрывание точки внешним контроллером по тревоге
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EMERGENCY_END")] AccessPointEmergencyEnd = 22,
    /// <summary>
    /// Попытка снять или отменить задействованные сигналы тревоги с точки доступа без получения доступа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EMERGENCY_END_DENIED_BUTTON")] AccessPointEmergencyEndDeniedButton = 23,
    /// <summary>
    /// Проход в запрещённом направлении (в случае точки доступа с одним считывателем или в случае входа в точку с выходом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_PASS_DENIED")] AccessPointPassDenied = 24,
    /// <summary>
    /// Запрос карты ключа доступа, выдача доступа (выдачи команды Exit)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_KEY_QUERY")] AccessPointKeyQuery = 25,
    /// <summary>
    /// Проход ключа карты (в случае входа в точку с входом разрешённым, или точки доступа с одним считывателем)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ENTRY")] AccessPointEntry = 26,
    /// <summary>
    /// Проход ключа карты (в случае выхода из точки с выходом разрешённым и входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EXIT")] AccessPointExit = 27,
    /// <summary>
    /// Проход ключа карты без срабатывания датчика двери (в случае входа в точку с выходом разрешённым и входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EXIT_BY_CARD_RECEIVER")] AccessPointExitByCardReceiver = 28,
    /// <summary>
    /// Проход неизвестного или заблокированного ключа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_PASS_UNKNOWN")] AccessPointPassUnknown = 29,
    /// <summary>
    /// По дополнительному считывателю проход карты ключа полького входа запроса
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FIRST_PERSON_ENTRY")] AccessPointFirstPersonEntry = 30,
    /// <summary>
    /// По дополнительному считывателю проход карты ключа полого выхода из точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FIRST_PERSON_EXIT")] AccessPointFirstPersonExit = 31,
    /// <summary>
    /// По дополнительному считывателю проход карты ключа полого выхода из точки по приходу карты покинувшего
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FIRST_PERSON_EXIT_BY_CARD_RECEIVER")] AccessPointFirstPersonExitByCardReceiver = 32,
    /// <summary>
    /// По дополнительному считывателю проход неизвестной (запрещённой) карты ключа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FIRST_PERSON_PASS_UNKNOWN")] AccessPointFirstPersonPassUnknown = 33,
    /// <summary>
    /// По основному считывателю проход карты ключа второго входа запроса
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_SECOND_PERSON_ENTRY")] AccessPointSecondPersonEntry = 34,
    /// <summary>
    /// По основному считывателю проход карты ключа второго выхода из точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_SECOND_PERSON_EXIT")] AccessPointSecondPersonExit = 35,
    /// <summary>
    /// По основному считывателю проход карты ключа второго выхода из точки по приходу карты покинувшего
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_SECOND_PERSON_EXIT_BY_CARD_RECEIVER")] AccessPointSecondPersonExitByCardReceiver = 36,
    /// <summary>
    /// По основному считывателю проход неизвестной (запрещённой) карты ключа (во время дополнительного прохода точки)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_SECOND_PERSON_PASS_UNKNOWN")] AccessPointSecondPersonPassUnknown = 37,
    /// <summary>
    /// Отказ в пропуске (в случае входа в точку с входом запрещённым) по основному считывателю
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_PASS_REFUSED")] AccessPointPassRefused = 38,
    /// <summary>
    /// Ввод пин-кода под принуждением
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ENTERED_PIN_UNDER_COMPULSION")] AccessPointEnteredPinUnderCompulsion = 39,
    /// <summary>
    /// Дверь в точке осталась открытой
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_LEFT_OPENED")] AccessPointDoorLeftOpened = 40,
    /// <summary>
    /// Дверь в точке открыта длительное время
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_LONG_OPENED")] AccessPointDoorLongOpened = 41,
    /// <summary>
    /// Закрытие двери после длительного её открывания (снятия тревоги)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_LONG_OPENED_END")] AccessPointDoorLongOpenedEnd = 42,
    /// <summary>
    /// Неполучение разрешения на проход от сервера
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_NOT_RECEIVED_PERMISSION_TO_PASS")] AccessPointNotReceivedPermissionToPass = 43,
    /// <summary>
    /// Нажатие кнопки выхода из внутренней точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_BUTTON_PRESSED")] AccessPointButtonPressed = 44,
    /// <summary>
    /// Начало задержки постановки в охранный режим
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ON_GUARD_DELAY_STARTED")] AccessPointOnGuardDelayStarted = 45,
    /// <summary>
    /// Включение тревожной сирены точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_SIREN_ON")] AccessPointSirenOn = 46,
    /// <summary>
    /// Отключение тревожной сирены точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_SIREN_OFF")] AccessPointSirenOff = 47,
    /// <summary>
    /// Тревога вскрытия считывателя
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_CARD_READER_TAMPER_ALERT")] AccessPointCardReaderTamperAlert = 48,
    /// <summary>
    /// Норма вскрытия считывателя
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_CARD_READER_TAMPER_NORM")] AccessPointCardReaderTamperNorm = 49,
    /// <summary>
    /// Переход модуля в состояние "Активирован" (начало работы)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DRIVER_ACTIVATED")] DriverActivated = 50,
    /// <summary>
    /// Переход модуля в состояние "НЕ Активирован" (прекращение работы)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DRIVER_DEACTIVATED")] DriverDeactivated = 51,
    /// <summary>
    /// Устройство на линии связи
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEVICE_ONLINE")] DeviceOnline = 52,
    /// <summary>
    /// Устройство отключилось от линии связи
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEVICE_OFFLINE")] DeviceOffline = 53,
    /// <summary>
    /// Заполнен контейнер считанных идентификаторов
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_CARD_READER_CONTAINER_FULL")] AccessPointCardReaderContainerFull = 54,
    /// <summary>
    /// Отмена длительного режима "Открыто"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_END_BROKEN")] AccessPointEndBroken = 55,
    /// <summary>
    /// Начало отложенной выдачи тревоги.
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ALARM_DELAY_STARTED")] AccessPointAlarmDelayStarted = 56,
    /// <summary>
    /// Нормализация точки прохода (дверь закрылась)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_CLOSED")] AccessPointDoorClosed = 57,
    /// <summary>
    /// Преобразователь интерфейсов не найден
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONVERTER_NOT_FOUND")] ConverterNotFound = 58,
    /// <summary>
    /// На линии связи нет устройств
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONVERTER_NO_DEVICES_ON_CAN_BUS")] ConverterNoDevicesOnCanBus = 59,
    /// <summary>
    /// Норма тревоги узла "Преобразователь интерфейсов"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONVERTER_OK")] ConverterOk = 60,
    /// <summary>
    /// Постановка точки на охрану ключом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ARMED_GUARD_BY_KEY")] AccessPointArmedGuardByKey = 61,
    /// <summary>
    /// Снятие точки с охраны ключом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DISARMED_GUARD_BY_KEY")] AccessPointDisarmedGuardByKey = 62,
    /// <summary>
    /// Блокирование доступа на точку ключом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_BLOCKED_BY_KEY")] AccessPointBlockedByKey = 63,
    /// <summary>
    /// Снятие блокирования доступа на точку ключом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_UNBLOCKED_BY_KEY")] AccessPointUnblockedByKey = 64,
    /// <summary>
    /// Отказ в постановке в охранный режим (открытом входе, замке и т.п.) ключом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ARM_GUARD_DENIED_SENSOR_BY_KEY")] AccessPointArmGuardDeniedSensorByKey = 65,
    /// <summary>
    /// Проход ключа карты (в случае входа в точку с входом разрешённым, или точки доступа с одним считывателем)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ENTRY_BY_KEY")] AccessPointEntryByKey = 66,
    /// <summary>
    /// Проход ключа карты (в случае выхода из точки с выходом разрешённым и входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EXIT_BY_KEY")] AccessPointExitByKey = 67,
    /// <summary>
    /// Проход неизвестного или заблокированного ключа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_PASS_UNKNOWN_BY_KEY")] AccessPointPassUnknownByKey = 68,
    /// <summary>
    /// Отказ в пропуске (в случае входа в точку с входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_PASS_REFUSED_BY_KEY")] AccessPointPassRefusedByKey = 69,
    /// <summary>
    /// Дверь в точке открыта длительное время
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_LONG_OPENED_BY_KEY")] AccessPointDoorLongOpenedByKey = 70,
    /// <summary>
    /// Закрытие двери после длительного её открывания (снятия тревоги)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_LONG_OPENED_END_BY_KEY")] AccessPointDoorLongOpenedEndByKey = 71,
    /// <summary>
    /// Начало задержки постановки в охранный режим
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ON_GUARD_DELAY_STARTED_BY_KEY")] AccessPointOnGuardDelayStartedByKey = 72,
    /// <summary>
    /// Дверь в точке осталась открытой
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_LEFT_OPENED_BY_KEY")] AccessPointDoorLeftOpenedByKey = 73,
    /// <summary>
    /// Нормализация точки прохода (дверь закрылась)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_DOOR_CLOSED_BY_KEY")] AccessPointDoorClosedByKey = 74,
    /// <summary>
    /// Ключ применен на точке во внутреннее помещение.
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_KEY_APPLIED_ENTRY")] AccessPointKeyAppliedEntry = 75,
    /// <summary>
    /// Ключ применен на точке наружу.
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_KEY_APPLIED_EXIT")] AccessPointKeyAppliedExit = 76,
    /// <summary>
    /// Отказ в пропуске транспорта (в случае входа в точку с входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_PASS_DENIED")] GateCarPassDenied = 77,
    /// <summary>
    /// Ключ применен на точке во внутреннее помещение.
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_KEY_APPLIED_ENTRY")] GateCarKeyAppliedEntry = 78,
    /// <summary>
    /// Ключ применен на точке наружу.
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_KEY_APPLIED_EXIT")] GateCarKeyAppliedExit = 79,
    /// <summary>
    /// Запрос карты ключа доступа, выдача доступа (выдачи команды Exit)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_KEY_QUERY")] GateCarKeyQuery = 80,
    /// <summary>
    /// Проезд транспорта (в случае входа в точку с входом разрешённым, или точки доступа с одним считывателем)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_ENTRY")] GateCarEntry = 81,
    /// <summary>
    /// Проездаа транспорта (в случае выхода из точки с выходом разрешённым и входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_EXIT")] GateCarExit = 82,
    /// <summary>
    /// Проездаа транспорта без срабатывания датчика двери (в случае входа в точку с выходом разрешённым и входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_EXIT_BY_CARD_RECEIVER")] GateCarExitByCardReceiver = 83,
    /// <summary>
    /// Проездаа неизвестного или заблокированного транспорта
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_PASS_UNKNOWN")] GateCarPassUnknown = 84,
    /// <summary>
    /// Проездаа ключом транспорта (в случае входа в точку с входом разрешённым, или точки доступа с одним считывателем)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_ENTRY_BY_KEY")] GateCarEntryByKey = 85,
    /// <summary>
    /// Проездаа ключом транспорта (в случае выхода из точки с выходом разрешённым и входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_EXIT_BY_KEY")] GateCarExitByKey = 86,
    /// <summary>
    /// Проездаа неизвестного или заблокированного ключа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_PASS_UNKNOWN_BY_KEY")] GateCarPassUnknownByKey = 87,
    /// <summary>
    /// По дополнительному считывателю  проезд транспорта ключа полького входа запроса
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_FIRST_PERSON_ENTRY")] GateCarFirstPersonEntry = 88,
    /// <summary>
    /// По дополнительному считывателю  проезд транспорта ключа полого выхода из точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_FIRST_PERSON_EXIT")] GateCarFirstPersonExit = 89,
    /// <summary>
    /// По дополнительному считывателю  проезд транспорта ключа полого выхода из точки по приходу карты покинувшего
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_FIRST_PERSON_EXIT_BY_CARD_RECEIVER")] GateCarFirstPersonExitByCardReceiver = 90,
    /// <summary>
    /// По дополнительному считывателю  проезд транспорта неизвестной (запрещённой) карты ключа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_FIRST_PERSON_PASS_UNKNOWN")] GateCarFirstPersonPassUnknown = 91,
    /// <summary>
    /// По основному  считывателю  проезд транспорта ключа второго входа запроса
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_SECOND_PERSON_ENTRY")] GateCarSecondPersonEntry = 92,
    /// <summary>
    /// По основному  считывателю  проезд транспорта ключа второго выхода из точки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_SECOND_PERSON_EXIT")] GateCarSecondPersonExit = 93,
    /// <summary>
    /// По основному  считывателю  проезд транспорта ключа второго выхода из точки по приходу карты покинувшего
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_SECOND_PERSON_EXIT_BY_CARD_RECEIVER")] GateCarSecondPersonExitByCardReceiver = 94,
    /// <summary>
    /// По основному  считывателю  проезд транспорта неизвестной (запрещённой) карты ключа (во время дополнительного прохода точки)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_SECOND_PERSON_PASS_UNKNOWN")] GateCarSecondPersonPassUnknown = 95,
    /// <summary>
    /// Отказ в пропуске транспорта (в случае входа в точку с входом запрещённым) по основному считывателю
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_PASS_REFUSED")] GateCarPassRefused = 96,
    /// <summary>
    /// Отказ в пропуске транспорта (в случае входа в точку с входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_PASS_REFUSED_BY_KEY")] GateCarPassRefusedByKey = 97,
    /// <summary>
    /// Прибыл
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_CAR_ARRIVED")] GateCarArrived = 98,
    /// <summary>
    /// Сигнал: Пожар
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_FIRE")] Fire = 99,
    /// <summary>
    /// Сигнал: Внимание! Пожара
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ATTENTION_FIRE_WARNING")] AttentionFireWarning = 100,
    /// <summary>
    /// Пожарное оборудование в неисправном состоянии
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_FIRE_EQUIPMENT_FAULT")] FireEquipmentFault = 101,
    /// <summary>
    /// Сигнал: Контакт потери (нарушение целостности линии ШС))
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_PENETRATION_ALARM")] PenetrationAlarm = 102,
    /// <summary>
    /// Обрыв
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_BREAK")] TrainBreak = 103,
    /// <summary>
    /// Пропадание напряжения основного источника питания
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ELECTIC_NETWORK_CRASH")] ElecticNetworkCrash = 104,
    /// <summary>
    /// Восстановление напряжения основного источника питания
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ELECTRIC_NETWORK_RESTORED")] ElectricNetworkRestored = 105,
    /// <summary>
    /// Повышение температуры
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TEMPERATURE_INCREASE")] TemperatureIncrease = 106,
    /// <summary>
    /// Возвращение температуры в норму
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_NORMAL_TEMPERATURE")] NormalTemperature = 107,
    /// <summary>
    /// Тревога охранного входа-выхода
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_INPUT_ALARM")] InputAlarm = 108,
    /// <summary>
    /// Короткое замыкание в цепи исполнительного устройства
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_OUTPUT_SHORT_CURCUIT")] OutputShortCurcuit = 109,
    /// <summary>
    /// Обрыв линии связи с исполнительным устройством
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_OUTPUT_BREAK")] OutputBreak = 110,
    /// <summary>
    /// Выключено
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_OUTPUT_OFF")] OutputOff = 111,
    /// <summary>
    /// Включено
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_OUTPUT_ON")] OutputOn = 112,
    /// <summary>
    /// Восстановление линии связи с исполнительным устройством
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_OUTPUT_RESTORATION")] OutputRestoration = 113,
    /// <summary>
    /// Состояние выходного реле изменено
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_OUTPUT_STATE_CHANGED")] OutputStateChanged = 114,
    /// <summary>
    /// Оборудование не на месте
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEVICE_CASE_OPENED")] DeviceCaseOpened = 115,
    /// <summary>
    /// Восстановление связи с оборудованием
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEVICE_CASE_CLOSED")] DeviceCaseClosed = 116,
    /// <summary>
    /// Включение речевого оповещения
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VOICE_NOTIFICATION_ON")] VoiceNotificationOn = 117,
    /// <summary>
    /// Выключение речевого оповещения
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VOICE_NOTIFICATION_OFF")] VoiceNotificationOff = 118,
    /// <summary>
    /// Оборудование исправно
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VALVE_READY")] ValveReady = 119,
    /// <summary>
    /// Неисправность оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VALVE_FAULT")] ValveFault = 120,
    /// <summary>
    /// Оборудование в ошибке
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VALVE_ERROR")] ValveError = 121,
    /// <summary>
    /// Восстановление оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VALVE_RESTORATION")] ValveRestoration = 122,
    /// <summary>
    /// Ошибка параметров шлейфа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_PARAMETERS_ERROR")] TrainParametersError = 123,
    /// <summary>
    /// Выключение оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_OFF")] TrainOff = 124,
    /// <summary>
    /// Включение оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_ON")] TrainOn = 125,
    /// <summary>
    /// Контакт потери ДПЛС 1
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLS1_NOT_CONNECTED")] Dpls1NotConnected = 126,
    /// <summary>
    /// Контакт потери ДПЛС 2
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLS2_NOT_CONNECTED")] Dpls2NotConnected = 127,
    /// <summary>
    /// Контакт потери ДПЛС 1 восстановлен
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLS1_CONNECTION_RESTORED")] Dpls1ConnectionRestored = 128,
    /// <summary>
    /// Контакт потери ДПЛС 2 восстановлен
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLS2_CONNECTION_RESTORED")] Dpls2ConnectionRestored = 129,
    /// <summary>
    /// КЗ ДПЛС
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLSSHORT_CIRCUIT")] DplsshortCircuit = 130,
    /// <summary>
    /// Обрыв ДПЛС
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLSCRASH")] Dplscrash = 131,
    /// <summary>
    /// Короткое замыкание шлейфа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_SHORT_CIRCUIT")] TrainShortCircuit = 132,
    /// <summary>
    /// Сигнал "Сработка"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_SENSOR_TRIGGERED")] SensorTriggered = 133,
    /// <summary>
    /// Сработка СДУ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_SDUTRIGGERED")] Sdutriggered = 134,
    /// <summary>
    /// Неисправность СДУ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_SDUFAULT")] Sdufault = 135,
    /// <summary>
    /// Потеря связи
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONNECTION_LOST")] ConnectionLost = 136,
    /// <summary>
    /// Связь восстановлена
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONNECTION_RESTORED")] ConnectionRestored = 137,
    /// <summary>
    /// Включение насоса
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_PUMP_ON")] PumpOn = 138,
    /// <summary>
    /// Выключение насоса
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_PUMP_OFF")] PumpOff = 139,
    /// <summary>
    /// Пуск по шлейфу
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_START_CIRCUIT_OPERATION")] StartCircuitOperation = 140,
    /// <summary>
    /// Неисправность пожаротушения
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_FAULT_FIRE_FIGHTING")] FaultFireFighting = 141,
    /// <summary>
    /// Задержка автоматического пуска
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_AUTOMATIC_START_DELAY")] AutomaticStartDelay = 142,
    /// <summary>
    /// Пожаротушение
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_EXTINGUISHING")] Extinguishing = 143,
    /// <summary>
    /// Аварийный пуск АСПТ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_EMERGENCY_ASPTSTART")] EmergencyAsptstart = 144,
    /// <summary>
    /// Пуск АУП
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_START_AUP")] StartAup = 145,
    /// <summary>
    /// Блокировка пуска АУП
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BLOCK_START_AUP")] BlockStartAup = 146,
    /// <summary>
    /// Включение автоматики
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_AUTOMATIC_ON")] AutomaticOn = 147,
    /// <summary>
    /// Выключение автоматики
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_AUTOMATIC_OFF")] AutomaticOff = 148,
    /// <summary>
    /// Останов АУП
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_STOP_AUP")] StopAup = 149,
    /// <summary>
    /// Ошибка автоматического тестирования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_AUTOMATIC_TEST_ERROR")] AutomaticTestError = 150,
    /// <summary>
    /// Ручное тестирование оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_MANUAL_TEST")] ManualTest = 151,
    /// <summary>
    /// Пропадание напряжения основного источника питания
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POWER_CRASH")] PowerCrash = 152,
    /// <summary>
    /// Ошибка теста аккумуляторных батарей
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_AKBTEST_ERROR")] AkbtestError = 153,
    /// <summary>
    /// Понижение напряжения аккумулятора
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_AKBDISCHARGED")] Akbdischarged = 154,
    /// <summary>
    /// Неисправность аккумулятора
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BATTERY_FAULT")] BatteryFault = 155,
    /// <summary>
    /// Неисправность ПИП ШС 1-2
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RIPCHARGER_FAULT")] RipchargerFault = 156,
    /// <summary>
    /// Перегрузка по току ПИП ШС 1-2
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RIPOVERLOAD")] Ripoverload = 157,
    /// <summary>
    /// Отмена перегрузки по току ПИП ШС 1-2
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RIPNOT_OVERLOAD")] RipnotOverload = 158,
    /// <summary>
    /// Восстановление работы зарядного устройства
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RIPCHARGER_RESTORATION")] RipchargerRestoration = 159,
    /// <summary>
    /// Восстановление напряжения основного источника питания
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POWER_RESTORATION")] PowerRestoration = 160,
    /// <summary>
    /// Восстановление напряжения аккумулятора
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BATTERY_RESTORATION")] BatteryRestoration = 161,
    /// <summary>
    /// Реле
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RIPOFF")] Ripoff = 162,
    /// <summary>
    /// Реле
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RIPON")] Ripon = 163,
    /// <summary>
    /// Перезапуск оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEVICE_RESTART")] DeviceRestart = 164,
    /// <summary>
    /// Необходимо техобслуживание
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_NEED_MAINTENANCE")] NeedMaintenance = 165,
    /// <summary>
    /// Нарушение целостности линии связи интерфейса RS-485
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RS485_OFF")] Rs485Off = 166,
    /// <summary>
    /// Восстановление линии связи интерфейса RS-485
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RS485_RESTORED")] Rs485Restored = 167,
    /// <summary>
    /// Нарушение связи РК со шлейфом пожарно-охранного оборудования (обрыв, кз)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_DISTURBANCE")] TrainDisturbance = 168,
    /// <summary>
    /// Восстановление связи РК со шлейфом пожарно-охранного оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_RESTORATION")] TrainRestoration = 169,
    /// <summary>
    /// Сброс тревоги по шлейфу
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_STOP_TRAIN_ALARM")] StopTrainAlarm = 170,
    /// <summary>
    /// Команда "Неисправность линии" принята
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_DISARMED")] TrainDisarmed = 171,
    /// <summary>
    /// Восстановление линии связи термометра
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_THERMOMETER_RESTORATION")] ThermometerRestoration = 172,
    /// <summary>
    /// Сигнал 'Тревога, повышение уровня жидкости'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ALARM_WATER_LEVEL_INCREASE")] AlarmWaterLevelIncrease = 173,
    /// <summary>
    /// Сигнал 'Тревога, понижение уровня жидкости'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ALARM_WATER_LEVEL_DECREASE")] AlarmWaterLevelDecrease = 174,
    /// <summary>
    /// Сигнал 'Повышение уровня жидкости'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_WATER_LEVEL_INCREASE")] WaterLevelIncrease = 175,
    /// <summary>
    /// Сигнал 'Нормальный уровень жидкости'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_NORMAL_WATER_LEVEL")] NormalWaterLevel = 176,
    /// <summary>
    /// Сигнал 'Понижение уровня жидкости'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_WATER_LEVEL_DECREASE")] WaterLevelDecrease = 177,
    /// <summary>
    /// Включение беззвучной сирены
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_SILENT_ALARM")] SilentAlarm = 178,
    /// <summary>
    /// Команда "Неисправность линии" отменена
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DPLSRESTORATION")] Dplsrestoration = 179,
    /// <summary>
    /// Нормализация прибора
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_FIRE_EQUIPMENT_NORM_RESTORATION")] FireEquipmentNormRestoration = 180,
    /// <summary>
    /// Сигнал 'Понижение температуры'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_LOW_TEMPERATURE")] LowTemperature = 181,
    /// <summary>
    /// Устройство не обнаружено, ошибка конфигурации
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_UNKNOWN_DEVICE")] UnknownDevice = 182,
    /// <summary>
    /// Восстановление работы выходных цепей управления
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROL_RESTORATION")] ControlRestoration = 183,
    /// <summary>
    /// Задержка пуска
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_ON_DELAY")] TrainOnDelay = 184,
    /// <summary>
    /// Команда "Тревога" получена принята
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TRAIN_ARMED")] TrainArmed = 185,
    /// <summary>
    /// Идентификация
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_IDENTIFICATION")] Identification = 186,
    /// <summary>
    /// Восстановление линии технологического оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TECH_TRAIN_RESTORATION")] TechTrainRestoration = 187,
    /// <summary>
    /// Неисправность линии технологического оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TECH_TRAIN_DISTURBANCE")] TechTrainDisturbance = 188,
    /// <summary>
    /// Неисправность датчика температуры
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_THERMOMETER_FAULT")] ThermometerFault = 189,
    /// <summary>
    /// Неисправность линии технологического оборудования
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TECH_TRAIN_DISTURBANCE2")] TechTrainDisturbance2 = 190,
    /// <summary>
    /// Срабатывание по питанию
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_FAILED_TRAIN_ON")] FailedTrainOn = 191,
    /// <summary>
    /// Закрытие внутренней зоны
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_INNER_ZONE_RESTORED")] InnerZoneRestored = 192,
    /// <summary>
    /// Событие постановки подразделения на охрану
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEPARTMENT_ARMED")] DepartmentArmed = 193,
    /// <summary>
    /// Событие снятия подразделения с охраны
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DEPARTMENT_DISARMED")] DepartmentDisarmed = 194,
    /// <summary>
    /// Включение реле Орион
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ORION_RELAY_ON")] OrionRelayOn = 195,
    /// <summary>
    /// Выключение реле Орион
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ORION_RELAY_OFF")] OrionRelayOff = 196,
    /// <summary>
    /// Перезагрузка контроллера
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_RELOAD")] ControllerReload = 197,
    /// <summary>
    /// Подача сигнала внешнего контроллера по аварии в точке доступа при нажатии кнопки выхода (reserv)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EMEGANCY_EXIT_BUTTON")] AccessPointEmegancyExitButton = 199,
    /// <summary>
    /// Сброс сигнала внешнего контроллера аварии в точке доступа (reserv)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_EMEGANCY_EXIT_BUTTON_END")] AccessPointEmegancyExitButtonEnd = 200,
    /// <summary>
    /// Отказ в пропуске (в случае входа в точку с входом запрещённым)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DOOR_OPEN_DENIED")] DoorOpenDenied = 201,
    /// <summary>
    /// Пользователь прошёл в любом случае
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DOOR_OPEN")] DoorOpen = 202,
    /// <summary>
    /// Пользователь использовал неверный номер дверЕй в Биометр исполнение
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_INVALID_DOOR_NUMBER")] InvalidDoorNumber = 203,
    /// <summary>
    /// Норма из тревоги 'Нарушена связь с модулем связи'
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_COMMUNICATION_MODULE_RESTORED")] CommunicationModuleRestored = 204,
    /// <summary>
    /// Подцеплен новый тип модуля связи
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_NEW_MODULE")] NewModule = 205,
    /// <summary>
    /// Нет модуля связи
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_NO_COMMUNICATION_MODULE")] NoCommunicationModule = 206,
    /// <summary>
    /// Невозможно выполнение операции с ключом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_IMPOSSIBLE_KEY_OPERATION")] ImpossibleKeyOperation = 207,
    /// <summary>
    /// Невозможно открыть дверь
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_IMPOSSIBLE_OPEN_DOOR")] ImpossibleOpenDoor = 208,
    /// <summary>
    /// Успешное прохождение медицинской проверки
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BREATHALYZER_CHECK_SUCCESSFUL")] BreathalyzerCheckSuccessful = 209,
    /// <summary>
    /// Истечения срока действия карта
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_VERIFICATION_TIME_EXPIRED")] VerificationTimeExpired = 210,
    /// <summary>
    /// Запрещение по временному интервалу(время)
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_TIME_INTERVAL_PROHIBITION")] TimeIntervalProhibition = 211,
    /// <summary>
    /// Ошибка кода идентификации
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DATA_AUTHENTICATION_ERROR")] DataAuthenticationError = 212,
    /// <summary>
    /// Ошибка кода авторизации карты
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CARD_AUTHORIZATION_ERROR")] CardAuthorizationError = 213,
    /// <summary>
    /// Включение режима контроля с последующим проходом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ENABLED_OPERATOR_CONTROL")] EnabledOperatorControl = 214,
    /// <summary>
    /// Выключение режима контроля с последующим проходом
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_DISABLED_OPERATOR_CONTROL")] DisabledOperatorControl = 215,
    /// <summary>
    /// Тревога вскрытия
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_READER_TAMPER_ALERT")] ReaderTamperAlert = 216,
    /// <summary>
    /// Норма вскрытия
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_READER_TAMPER_NORM")] ReaderTamperNorm = 217,
    /// <summary>
    /// Потеря связи
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_READER_CONNECTION_LOST")] ReaderConnectionLost = 218,
    /// <summary>
    /// Связь восстановлена
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_READER_CONNECTION_RESTORED")] ReaderConnectionRestored = 219,
    /// <summary>
    /// Обработка фотографии сотрудника
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RUSGARD_FACE_PHOTO_PROCESSING")] RusgardFacePhotoProcessing = 220,
    /// <summary>
    /// Потеря связи с модулем считывателя
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BIOMETRIC_DEVICE_CONNECTION_LOST")] BiometricDeviceConnectionLost = 221,
    /// <summary>
    /// Связь с модулем считывателя восстановлена
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BIOMETRIC_DEVICE_CONNECTION_RESTORED")] BiometricDeviceConnectionRestored = 222,
    /// <summary>
    /// Ошибки биометрии
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BIOMETRIC_AUTENTIFICATION_ERROR")] BiometricAutentificationError = 223,
    /// <summary>
    /// Ошибка обработки key-message
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_CONTROLLER_KEY_PROCESSING_ERROR")] ControllerKeyProcessingError = 224,
    /// <summary>
    /// Ошибка верификации. Нет возможности провести идентификацию человека, предъявившего карту
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_BIOMETRIC_VERIFICATION_ERROR")] BiometricVerificationError = 225,
    /// <summary>
    /// По дополнительному считывателю  вход по биометрии
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_ENTRY")] AccessPointFaceEntry = 226,
    /// <summary>
    /// По дополнительному считывателю  вход по биометрии
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_ENTRY")] GateFaceEntry = 227,
    /// <summary>
    /// По дополнительному считывателю  выход по биометрии
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_EXIT")] AccessPointFaceExit = 228,
    /// <summary>
    /// По дополнительному считывателю  выход по биометрии
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_EXIT")] GateFaceExit = 229,
    /// <summary>
    /// По дополнительному считывателю  выход по биометрии по приходу карты покинувшего
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_EXIT_BY_CARD_RECEIVER")] AccessPointFaceExitByCardReceiver = 230,
    /// <summary>
    /// По дополнительному считывателю  выход по биометрии по приходу карты покинувшего
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_EXIT_BY_CARD_RECEIVER")] GateFaceExitByCardReceiver = 231,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_ENTRY_REFUSED")] AccessPointFaceEntryRefused = 232,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_ENTRY_REFUSED")] GateFaceEntryRefused = 233,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_EXIT_REFUSED")] AccessPointFaceExitRefused = 234,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_EXIT_REFUSED")] GateFaceExitRefused = 235,
    /// <summary>
    /// Отказ в пропуске (в случае входа в точку с входом запрещённым) ??? по приходу карты
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_EXIT_REFUSED_BY_CARD_RECEIVER")] AccessPointFaceExitRefusedByCardReceiver = 236,
    /// <summary>
    /// Отказ в пропуске (в случае входа в точку с входом запрещённым) ??? по приходу карты
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_EXIT_REFUSED_BY_CARD_RECEIVER")] GateFaceExitRefusedByCardReceiver = 237,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии, не прошёл по лицу (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_ENTRY_DENIED_NO_CONFIRM_FACE")] AccessPointEntryDeniedNoConfirmFace = 238,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии, не прошёл по лицу (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_ENTRY_DENIED_NO_CONFIRM_FACE")] GateFaceEntryDeniedNoConfirmFace = 239,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии, не прошёл по лицу (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FACE_EXIT_DENIED_NO_CONFIRM_FACE")] AccessPointFaceExitDeniedNoConfirmFace = 240,
    /// <summary>
    /// По основному считывателю отказ в проходе по биометрии, не прошёл по лицу (в случае входа в точку с входом запрещённым
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_GATE_FACE_EXIT_DENIED_NO_CONFIRM_FACE")] GateFaceExitDeniedNoConfirmFace = 241,
    /// <summary>
    /// Дверь открыта по ключу или оператором
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_OPEN_BY_KEY_OR_OPERATOR")] KeyKeeperDoorOpenByKeyOrOperator = 242,
    /// <summary>
    /// Сотрудник открыл ключницу
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_OPEN_BY_EMPLOYEE")] KeyKeeperOpenByEmployee = 243,
    /// <summary>
    /// Дверь оставлена открытой
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_LEFT_OPEN")] KeyKeeperDoorLeftOpen = 244,
    /// <summary>
    /// Ключница закрыта, информация кто открыл пропадая
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_CLOSED_NO_INFO_WHO_OPEN")] KeyKeeperDoorClosedNoInfoWhoOpen = 245,
    /// <summary>
    /// Дверь закрылась
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_CLOSED")] KeyKeeperDoorClosed = 246,
    /// <summary>
    /// Жетон неизвестен, идентификация не прошла
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_ACCESS_DENY_UNKNOWN_KEY")] KeyKeeperDoorAccessDenyUnknownKey = 247,
    /// <summary>
    /// У вошедшего нет прав на ключницу, доступа
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_ACCESS_DENY_NO_PERMISSION")] KeyKeeperDoorAccessDenyNoPermission = 248,
    /// <summary>
    /// Ключ неизвестен, сотрудник неизвестен, нет прав на ключницу
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_OPENED_KEY_ACCESS_DENY_UNKNOWN_KEY")] KeyKeeperDoorOpenedKeyAccessDenyUnknownKey = 249,
    /// <summary>
    /// Ключ неизвестен, сотрудник неизвестен, нет доступа к ячейке
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_DOOR_OPENED_KEY_ACCESS_DENY_NO_PERMISSION")] KeyKeeperDoorOpenedKeyAccessDenyNoPermission = 250,
    /// <summary>
    /// Сотрудник вернул ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_EMPLOYEE_GAVE_KEY")] KeyKeeperEmployeeGaveKey = 251,
    /// <summary>
    /// Неизвестный ключ возвращён сотрудником
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_EMPLOYEE_GAVE_UNKNOWN_KEY")] KeyKeeperEmployeeGaveUnknownKey = 252,
    /// <summary>
    /// Предмет возвращён сотрудником
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_EMPLOYEE_GAVE_UNKNOWN_THING")] KeyKeeperEmployeeGaveUnknownThing = 253,
    /// <summary>
    /// Неизвестный сотрудник вернул ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_UNKNOWN_EMPLOYEE_GAVE_KEY")] KeyKeeperUnknownEmployeeGaveKey = 254,
    /// <summary>
    /// Неизвестный сотрудник вернул неизвестный ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_UNKNOWN_EMPLOYEE_GAVE_UNKNOWN_KEY")] KeyKeeperUnknownEmployeeGaveUnknownKey = 255,
    /// <summary>
    /// Неизвестный сотрудник вернул неизвестный предмет
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_UNKNOWN_EMPLOYEE_GAVE_UNKNOWN_THING")] KeyKeeperUnknownEmployeeGaveUnknownThing = 256,
    /// <summary>
    /// Сотрудник взял ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_EMPLOYEE_TAKE_KEY")] KeyKeeperEmployeeTakeKey = 257,
    /// <summary>
    /// Сотрудник взял неизвестный ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_EMPLOYEE_TAKE_UNKNOWN_KEY")] KeyKeeperEmployeeTakeUnknownKey = 258,
    /// <summary>
    /// Сотрудник взял неизвестный предмет
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_EMPLOYEE_TAKE_UNKNOWN_THING")] KeyKeeperEmployeeTakeUnknownThing = 259,
    /// <summary>
    /// Неизвестный сотрудник взял ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_UNKNOWN_EMPLOYEE_TAKE_KEY")] KeyKeeperUnknownEmployeeTakeKey = 260,
    /// <summary>
    /// Неизвестный сотрудник взял неизвестный ключ
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_UNKNOWN_EMPLOYEE_TAKE_UNKNOWN_KEY")] KeyKeeperUnknownEmployeeTakeUnknownKey = 261,
    /// <summary>
    /// Неизвестный сотрудник взял неизвестный предмет
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_UNKNOWN_EMPLOYEE_TAKE_UNKNOWN_THING")] KeyKeeperUnknownEmployeeTakeUnknownThing = 262,
    /// <summary>
    /// Карточка ключа обнаружена в ячейке
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_SLOT_CONNECTED")] KeyKeeperSlotConnected = 263,
    /// <summary>
    /// Карточка ключа утеряна
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_KEY_KEEPER_SLOT_DISCONNECTED")] KeyKeeperSlotDisconnected = 264,
    /// <summary>
    /// Открытие ячейки в почтомате
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POST_OFFICE_CELL_OPENED")] PostOfficeCellOpened = 265,
    /// <summary>
    /// Открытие ячейки в почтомате оператором или сотрудником
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POST_OFFICE_CELL_OPENED_BY_EMPLOYEE_OPERATOR")] PostOfficeCellOpenedByEmployeeOperator = 266,
    /// <summary>
    /// Закрытие ячейки в почтомате
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POST_OFFICE_CELL_CLOSED")] PostOfficeCellClosed = 267,
    /// <summary>
    /// Доступ запрещён, жетон известен, но у совершившего операцию с почтоматом недостаточно прав
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POST_OFFICE_ACCESS_DENIED")] PostOfficeAccessDenied = 268,
    /// <summary>
    /// Доступ запрещён, жетон неизвестен
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POST_OFFICE_ACCESS_DENIED_UNKNOWN_KEY")] PostOfficeAccessDeniedUnknownKey = 269,
    /// <summary>
    /// Неисправность блокировки почтомата
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_POST_OFFICE_RELAY_BLOCK_MALFUNCTION")] PostOfficeRelayBlockMalfunction = 270,
    /// <summary>
    /// Потеря связи с модулем замка "Рубеж-ОЗ"
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RG_LOCK_DISCONNECTED")] RgLockDisconnected = 271,
    /// <summary>
    /// Связь с модулем замка "Рубеж-ОЗ" восстановлена
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_RG_LOCK_CONNECTED")] RgLockConnected = 272,
    /// <summary>
    /// Сбой вибратора
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_IONISTOR_STATE_FAILURE")] IonistorStateFailure = 273,
    /// <summary>
    /// Сбой устранен
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_IONISTOR_STATE_OK")] IonistorStateOk = 274,
    /// <summary>
    /// Во время прохода всех людей устройство автоматически перешло в режим свободного прохода
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FREE_PASSAGE_MODE_ENABLED")] AccessPointFreePassageModeEnabled = 275,
    /// <summary>
    /// После прохода последнего человека, устройство вышло из режима свободного прохода
    /// </summary>
    [pbr::OriginalName("LOG_MSG_SUB_TYPE_ACCESS_POINT_FREE_PASSAGE_MODE_DISABLED")] AccessPointFreePassageModeDisabled = 276,
    /// <summary>
    /// Ответ на запрос драйвера драйверу интеграционного сервера
    /// </summary>
    [pbr::OriginalName("IntegrationServiceMessage")] IntegrationServiceMessage = 277,
  }

  #endregion

}

#endregion Designer generated code
