/*
 * Defines the kinds of access-point events as an enum whose members each carry an EnumMember
 * string, used as their name when serialized, and a TitleLocalized attribute pointing at a
 * resource type for display titles. Undefined is 0, the enum's default value, and is the only
 * member without a title. Every other member takes an implicit value one above the previous one,
 * so AccessGranted is 1 and AccessDenied is 2. Inserting a member in the middle therefore
 * renumbers every member after it, while their EnumMember strings stay the same. A companion
 * static class repeats those strings as constants, and nothing links the two automatically, so a
 * rename must be made in both.
 */
namespace Brivimex.AccessPoint
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Тип события проверки доступа.
    /// </summary>
    public enum AccessPointEventType
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Доступ разрешен.
        /// </summary>
        [EnumMember(Value = "access_granted"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        AccessGranted,

        /// <summary>
        /// Доступ запрещен.
        /// </summary>
        [EnumMember(Value = "access_denied"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        AccessDenied,

        /// <summary>
        /// Открыт исполнительный элемент, агрегированный в ТД усройством.        
        /// </summary>
        [EnumMember(Value = "opened"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        Opened,

        /// <summary>
        /// Закрыт исполнительный элемент, агрегированный в ТД усройством.
        /// </summary>
        [EnumMember(Value = "closed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        Closed,

        /// <summary>
        /// ТД не может быть открыт, поскольку исполнительные элементы еще не в состоянии "закрыто". 
        /// Может использоваться для механизмов блокировки.
        /// </summary>
        [EnumMember(Value = "busy"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        Busy,

        /// <summary>
        /// Команда была отвергнута оборудованием (и зафиксирована в журнале событий для отладочных целей).
        /// </summary>
        [EnumMember(Value = "command_rejected"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        CommandRejected,

        /// <summary>
        /// Агрегированное устройство "ТД" вышло из строя по причине поломки, 
        /// отказа или по подобной сбойной причине.
        /// </summary>
        [EnumMember(Value = "broken"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        Broken,

        /// <summary>
        /// Агрегированное устройство "ТД" восстановилось после выхода из сбойного состояния.
        /// </summary>
        [EnumMember(Value = "restored"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        Restored,

        /// <summary>
        /// Обнаружены неразрешенные открытия ТД.
        /// </summary>
        [EnumMember(Value = "broken_closed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        BrokenClosed,

        /// <summary>
        /// Обнаружено длительное неразрешенное открытие ТД.
        /// </summary>
        [EnumMember(Value = "left_open"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        LeftOpen,

        /// <summary>
        /// Обнаружено неразрешенное открытие ТД.
        /// </summary>
        [EnumMember(Value = "open_closed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        OpenClosed,

        /// <summary>
        /// Агрегированное устройство "ТД" переведено в режим ЧС. 
        /// ТД переходит в открытое состояние.
        /// </summary>
        [EnumMember(Value = "emergency_opened"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        EmergencyOpened,

        /// <summary>
        /// Агрегированное устройство "ТД" выведено из режима ЧС.
        /// </summary>
        [EnumMember(Value = "emergency_restored"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        EmergencyRestored,

        /// <summary>
        /// Выполнен переход в режим "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        [EnumMember(Value = "absolute_block_on"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        AbsoluteBlockOn,

        /// <summary>
        /// Выполнен уход из режима "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        [EnumMember(Value = "absolute_block_off"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        AbsoluteBlockOff,

        /// <summary>
        /// Выполнен переход в режим "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        [EnumMember(Value = "relative_block_on"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        RelativeBlockOn,

        /// <summary>
        /// Выполнен уход из режима "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        [EnumMember(Value = "relative_block_off"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        RelativeBlockOff,

        /// <summary>
        /// Объект взят под охрану.
        /// </summary>
        [EnumMember(Value = "guard_armed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        GuardArmed,

        /// <summary>
        /// Попытка постановки на охрану закончилась неудачей.
        /// </summary>
        [EnumMember(Value = "guard_arm_failed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        GuardArmFailed,

        /// <summary>
        /// Объект снят с охраны.
        /// </summary>
        [EnumMember(Value = "guard_disarmed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        GuardDisarmed,

        /// <summary>
        /// Пришло тревожное сообщение.
        /// </summary>
        [EnumMember(Value = "alarm"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        Alarm,

        /// <summary>
        /// Была подтверждена обработка тревожного сообщения (сброс тревоги).
        /// Необходима для сброса режима тревоги.
        /// </summary>
        [EnumMember(Value = "alarm_reset"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        AlarmReset,

        /// <summary>
        /// Была подтверждена обработка тревожного сообщения (отключение сирены).
        /// </summary>
        [EnumMember(Value = "alarm_sound_off"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        AlarmSoundOff,

        /// <summary>
        /// Получен сигнал запроса на проход субъеката(ов) доступа.
        /// </summary>
        [EnumMember(Value = "passage_request"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageRequest,

        /// <summary>
        /// По сигналу PassageRequest был принят ответ НЕ подтверждающий обработку запроса о проходе. 
        /// (проход отвергнут актуатором)
        /// </summary>
        [EnumMember(Value = "passage_not_committed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageNotCommitted,

        /// <summary>
        /// По сигналу PassageRequest был принят ответ подтверждающий обработку запроса о проходе.
        /// </summary>
        [EnumMember(Value = "passage_waiting_confirmation"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageWaitingConfirmation,

        /// <summary>
        /// После обработки запроса о проходе на событие PassageRequest был принят ответ о завершении прохода.
        /// </summary>
        [EnumMember(Value = "passage_confirmed"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageConfirmed,

        /// <summary>
        /// Запрос на авторизацию прохода субъекта доступа.
        /// </summary>
        [EnumMember(Value = "passage_authorize_request"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageAuthorizeRequest,

        /// <summary>
        /// Устройство перешло в режим свободного прохода в одну сторону.
        /// </summary>
        [EnumMember(Value = "passage_free_on"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageFreeOn,

        /// <summary>
        /// Устройство вышло из режима свободного прохода в одну сторону.
        /// </summary>
        [EnumMember(Value = "passage_free_off"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PassageFreeOff,

        /// <summary>
        /// Устройство передает собранные идентификаторы для дальнейшей обработки.
        /// </summary>
        [EnumMember(Value = "identifier_collected"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        IdentifierCollected,

        /// <summary>
        /// Субъект находится в зоне внутри объекта (инициируется при доступе на вход).
        /// </summary>
        [EnumMember(Value = "subject_inside"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        SubjectInside,

        /// <summary>
        /// Субъект заблокирован и не может проходить в ТД ни в одну из сторон для выхода из блокировки необходимо пройти процедуру разблокировки.
        /// </summary>
        [EnumMember(Value = "subject_blocked"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        SubjectBlocked,

        /// <summary>
        /// Перебор пин-кодов.
        /// </summary>
        [EnumMember(Value = "pin_guessing"), TitleLocalized(typeof(Resources.AccessPointEventTypeTitle))]
        PinGuessing
    }

    /// <summary>
    /// Holds string constants that match the EnumMember value of each AccessPointEventType member
    /// except Undefined, which has no constant here. For example, PassageRequest here is
    /// "passage_request", the same string used for AccessPointEventType.PassageRequest. Because
    /// these are const fields, they can appear where only compile-time strings are allowed, such as
    /// switch case labels and attribute arguments. Their values are also copied into any code that
    /// uses them when that code is compiled. Changing a string therefore takes effect in that code
    /// only after it is recompiled, and the matching EnumMember value on the enum must be changed
    /// too.
    /// </summary>
    public static class AccessPointEventTypeName
    {
        /// <summary>
        /// Доступ разрешен.
        /// </summary>
        public const string AccessGranted = "access_granted";

        /// <summary>
        /// Доступ запрещен.
        /// </summary>
        public const string AccessDenied = "access_denied";

        /// <summary>
        /// Открыт исполнительный элемент, агрегированный в ТД усройством.        
        /// </summary>
        public const string Opened = "opened";

        /// <summary>
        /// Закрыт исполнительный элемент, агрегированный в ТД усройством.
        /// </summary>
        public const string Closed = "closed";

        /// <summary>
        /// ТД не может быть открыт, поскольку исполнительные элементы еще не в состоянии "закрыто". 
        /// Может использоваться для механизмов блокировки.
        /// </summary>
        public const string Busy = "busy";

        /// <summary>
        /// Команда была отвергнута оборудованием (и зафиксирована в журнале событий для отладочных целей).
        /// </summary>
        public const string CommandRejected = "command_rejected";

        /// <summary>
        /// Агрегированное устройство "ТД" вышло из строя по причине поломки, 
        /// отказа или по подобной сбойной причине.
        /// </summary>
        public const string Broken = "broken";

        /// <summary>
        /// Агрегированное устройство "ТД" восстановилось после выхода из сбойного состояния.
        /// </summary>
        public const string Restored = "restored";

        /// <summary>
        /// Обнаружены неразрешенные открытия ТД.
        /// </summary>
        public const string BrokenClosed = "broken_closed";

        /// <summary>
        /// Обнаружено длительное неразрешенное открытие ТД.
        /// </summary>
        public const string LeftOpen = "left_open";

        /// <summary>
        /// Обнаружено неразрешенное открытие ТД.
        /// </summary>
        public const string OpenClosed = "open_closed";

        /// <summary>
        /// Агрегированное устройство "ТД" переведено в режим ЧС. 
        /// ТД переходит в открытое состояние.
        /// </summary>
        public const string EmergencyOpened = "emergency_opened";

        /// <summary>
        /// Агрегированное устройство "ТД" выведено из режима ЧС.
        /// </summary>
        public const string EmergencyRestored = "emergency_restored";

        /// <summary>
        /// Выполнен переход в режим "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        public const string AbsoluteBlockOn = "absolute_block_on";

        /// <summary>
        /// Выполнен уход из режима "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        public const string AbsoluteBlockOff = "absolute_block_off";

        /// <summary>
        /// Выполнен переход в режим "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        public const string RelativeBlockOn = "relative_block_on";

        /// <summary>
        /// Выполнен уход из режима "Блокировка" для фильтрации субъектов доступа.
        /// </summary>
        public const string RelativeBlockOff = "relative_block_off";

        /// <summary>
        /// Объект взят под охрану.
        /// </summary>
        public const string GuardArmed = "guard_armed";

        /// <summary>
        /// Попытка постановки на охрану закончилась неудачей.
        /// </summary>
        public const string GuardArmFailed = "guard_arm_failed";

        /// <summary>
        /// Объект снят с охраны.
        /// </summary>
        public const string GuardDisarmed = "guard_disarmed";

        /// <summary>
        /// Пришло тревожное сообщение.
        /// </summary>
        public const string Alarm = "alarm";

        /// <summary>
        /// Была подтверждена обработка тревожного сообщения (сброс тревоги).
        /// Необходима для сброса режима тревоги.
        /// </summary>
        public const string AlarmReset = "alarm_reset";

        /// <summary>
        /// Была подтверждена обработка тревожного сообщения (отключение сирены).
        /// </summary>
        public const string AlarmSoundOff = "alarm_sound_off";

        /// <summary>
        /// Получен сигнал запроса на проход субъеката(ов) доступа.
        /// </summary>
        public const string PassageRequest = "passage_request";

        /// <summary>
        /// По сигналу PassageRequest был принят ответ НЕ подтверждающий обработку запроса о проходе. 
        /// (проход отвергнут актуатором)
        /// </summary>
        public const string PassageNotCommitted = "passage_not_committed";

        /// <summary>
        /// По сигналу PassageRequest был принят ответ подтверждающий обработку запроса о проходе.
        /// </summary>
        public const string PassageWaitingConfirmation = "passage_waiting_confirmation";

        /// <summary>
        /// После обработки запроса о проходе на событие PassageRequest был принят ответ о завершении прохода.
        /// </summary>
        public const string PassageConfirmed = "passage_confirmed";

        /// <summary>
        /// Запрос на авторизацию прохода субъекта доступа.
        /// </summary>
        public const string PassageAuthorizeRequest = "passage_authorize_request";

        /// <summary>
        /// Устройство перешло в режим свободного прохода в одну сторону.
        /// </summary>
        public const string PassageFreeOn = "passage_free_on";

        /// <summary>
        /// Устройство вышло из режима свободного прохода в одну сторону.
        /// </summary>
        public const string PassageFreeOff = "passage_free_off";

        /// <summary>
        /// Устройство передает собранные идентификаторы для дальнейшей обработки.
        /// </summary>
        public const string IdentifierCollected = "identifier_collected";

        /// <summary>
        /// Субъект находится в зоне внутри объекта (инициируется при доступе на вход).
        /// </summary>
        public const string SubjectInside = "subject_inside";

        /// <summary>
        /// Субъект заблокирован и не может проходить в ТД ни в одну из сторон для выхода из блокировки необходимо пройти процедуру разблокировки.
        /// </summary>
        public const string SubjectBlocked = "subject_blocked";

        /// <summary>
        /// Перебор пин-кодов.
        /// </summary>
        public const string PinGuessing = "pin_guessing";
    }
}
