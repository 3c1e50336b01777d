namespace Brivimex.AccessPoint
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Тип причины проверки доступа.
    /// </summary>
    public enum AccessPointEventReasonType
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Проход не подтвержден.
        /// </summary>
        [EnumMember(Value = "passage_unverified"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageUnverified,

        /// <summary>
        /// Обычный проход.
        /// </summary>
        [EnumMember(Value = "passage_normal"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageNormal,

        /// <summary>
        /// Доступ на основе фиксации факта прохода лица через точку доступа.
        /// </summary>
        [EnumMember(Value = "passage_actual"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageActual,

        /// <summary>
        /// Доступ на основе идентификатора.
        /// </summary>
        [EnumMember(Value = "identifier"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Identifier,

        /// <summary>
        /// Доступ запрещен. Предъявленный идентификатор не прошел поиск в базе данных (считается неизвестным).
        /// </summary>
        [EnumMember(Value = "identifier_unknown"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        IdentifierUnknown,

        /// <summary>
        /// Доступ на основе первого установленного идентификатора.
        /// </summary>
        [EnumMember(Value = "identifier_first"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        IdentifierFirst,

        /// <summary>
        /// Доступ на основе второго установленного идентификатора.
        /// </summary>
        [EnumMember(Value = "identifier_second"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        IdentifierSecond,

        /// <summary>
        /// Доступ запрещен. Предъявленный идентификатор в базе данных заблокирован.
        /// </summary>
        [EnumMember(Value = "identifier_block"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        IdentifierBlock,

        /// <summary>
        /// Доступ запрещен. Истек срок действия предъявленного идентификатора.
        /// </summary>
        [EnumMember(Value = "identifier_validity"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        IdentifierValidity,

        /// <summary>
        /// Причина связана с коллектором идентификаторов.
        /// </summary>
        [EnumMember(Value = "identifier_collector"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        IdentifierCollector,

        /// <summary>
        /// Доступ на основе кнопки.
        /// </summary>
        [EnumMember(Value = "button"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Button,

        /// <summary>
        /// Доступ на основе pin-кода.
        /// </summary>
        [EnumMember(Value = "pin"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PinCode,

        /// <summary>
        ///  Доступ запрещен. Предъявленный пин-код уже использовался другим субъектом доступа.
        /// </summary>
        [EnumMember(Value = "pin_is_not_unique"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PinCodeIsNotUnique,

        /// <summary>
        /// Доступ запрещен. Нарушение функции "Антипассбэк". Субъект доступа еще не покинул предыдущую зону присутствия.
        /// </summary>
        [EnumMember(Value = "antipassback"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Antipassback,

        /// <summary>
        /// Доступ запрещен. Режим "Блокировка". Доступ разрешен ограниченному кругу субъектов.
        /// </summary>
        [EnumMember(Value = "block_mode"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        BlockMode,

        /// <summary>
        /// Доступ запрещен. Режим "Режим охраны". Доступ разрешен ограниченному кругу субъектов.
        /// </summary>
        [EnumMember(Value = "guard_mode"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        GuardMode,

        /// <summary>
        /// Доступ на основе группового прохода.
        /// </summary>
        [EnumMember(Value = "group_passage"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        GroupPassage,

        /// <summary>
        /// Доступ запрещен. Не выполнено правило группового прохода.
        /// </summary>
        [EnumMember(Value = "group_passage_rules"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        GroupPassageRules,

        /// <summary>
        /// Доступ запрещен по причине ограничения (limitation) входов/выходов.
        /// </summary>
        [EnumMember(Value = "passage_limit"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageLimit,

        /// <summary>
        /// Доступ запрещен. Не выполнено правило прохода.
        /// </summary>
        [EnumMember(Value = "passage_rules"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageRules,

        /// <summary>
        /// Доступ запрещен. Прохождение через ТД заблокировано по причине не поступления (не дождались) 
        /// подтверждения об удачном или неудачном проходе в ответ на запрос о подтверждении.
        /// </summary>
        [EnumMember(Value = "passage_confirmation_timeout"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageConfirmationTimeout,

        /// <summary>
        /// Доступ запрещен. Не выполнено правило минимального присутствия.
        /// </summary>
        [EnumMember(Value = "presence_minimum"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PresenceMinimum,

        /// <summary>
        /// Доступ запрещен. Не выполнено правило максимального присутствия.
        /// </summary>
        [EnumMember(Value = "presence_maximum"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PresenceMaximum,

        /// <summary>
        /// Доступ запрещен. Выход без предыдущего входа в зону (при включенной функции 2-стороннего и 
        /// более контроля зон присутствия).
        /// </summary>
        [EnumMember(Value = "exit_without_entry"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        ExitWithoutEntry,

        /// <summary>
        /// Доступ разрешен. Запрос во внешнюю систему дал положительные результат.
        /// </summary>
        [EnumMember(Value = "external_authorization"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        ExternalAuthorization,

        /// <summary>
        /// Команда от исполнительного ПО или устройства разрешила (запретила) проход.
        /// </summary>
        [EnumMember(Value = "command"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Command,

        /// <summary>
        /// Режим "Разовый пропуск". Предъявленный идентификатор временно разрешен для прохода на объект.
        /// </summary>
        [EnumMember(Value = "temporary"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Temporary,

        /// <summary>
        /// Доступ запрещен. Текущая дата/время не соответствуют расписанию режима доступа, 
        /// предусмотренное назначением субъекта доступа. Исходя из этого проход запрещен.
        /// </summary>
        [EnumMember(Value = "schedule"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Schedule,

        /// <summary>
        /// Режим запроса двух идентификаторов. Проход разрешен после успешного предъявления двух идентификаторов.
        /// </summary>
        [EnumMember(Value = "two_identifiers_mode"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        TwoIdentifiersMode,

        /// <summary>
        /// Автономный режим.
        /// </summary>
        [EnumMember(Value = "offline_mode"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        OfflineMode,

        /// <summary>
        /// Доступ запрещен. Субъект доступа является гостем, но правила проверки гостей на точке отсутствуют.
        /// </summary>
        [EnumMember(Value = "guest"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Guest,

        /// <summary>
        /// Доступ запрещен. Не выполнено правило при проверке QR кода на сетевом считывателе.
        /// </summary>
        [EnumMember(Value = "qr_code_rules"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        QrCodeRules,

        /// <summary>
        /// Доступ запрещен. При проверке QR-кода не нашелся субъект в базе данных.
        /// </summary>
        [EnumMember(Value = "qr_code_denial_by_no_member_in_db"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        QrCodeDenialByNoMemberInDB,

        /// <summary>
        /// Доступ запрещен. При проверке QR-кода не совпала дата/время в расписании и/или назначении доступа.
        /// </summary>
        [EnumMember(Value = "qr_code_denial_by_schedule"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        QrCodeDenialBySchedule,

        /// <summary>
        /// Доступ запрещен. При проверке QR-кода истек срок действия.
        /// </summary>
        [EnumMember(Value = "qr_code_denial_by_validity"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        QrCodeDenialByValidity,

        /// <summary>
        /// Доступ запрещен. Превышен уровень концентрации паров алкоголя в выдохе субъекта.
        /// </summary>
        [EnumMember(Value = "alcohol_level"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        AlcoholLevel,

        /// <summary>
        /// Доступ запрещен. Отсутствие движения в ТД.
        /// </summary>
        [EnumMember(Value = "no_movement")]
        [TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        NoMovement,

        /// <summary>
        /// Доступ запрещен. Превышен период времени прохода.
        /// </summary>
        [EnumMember(Value = "passage_timeout")]
        [TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageTimeout,

        /// <summary>
        /// Проход под принуждением.
        /// </summary>
        [EnumMember(Value = "passage_under_duress")]
        [TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        PassageUnderDuress,

        /// <summary>
        /// Владелец объекта.
        /// </summary>
        [EnumMember(Value = "owner"), TitleLocalized(typeof(Resources.AccessPointEventReasonTypeTitle))]
        Owner
    }
}
