namespace dralaria.driver.perco.module.services.extensions
{
    using dralaria.boilerplate.data.enumeration;
    using dralaria.boilerplate.data.model;
    using dralaria.boilerplate.data.service;
    using dralaria.driver.perco;
    using dralaria.driver.perco.module.consts;
    using dralaria.driver.perco.module.interfaces.resource;
    using dralaria.driver.perco.module.services.api.interfaces;
    using dralaria.driver.perco.module.services.api.models;
    using dralaria.driver.perco.module.unit.child;
    using dralaria.driver.perco.module.utils;
    using dralaria.lib.driver.extension;
    using dralaria.primitives.extension;
    using dralaria.primitives.poco.interfaces;
    using dralaria.primitives.poco.interfaces.messages;
    using Microsoft.Extensions.Localization;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Расширения для получения программных объектов IXRAREN из сообщений контроллера Perco.
    /// </summary>
    internal static class DeviceExtension
    {
        /// <summary>
        /// Определяет является ли устройство дочерним для контроллера.
        /// </summary>
        /// <param name="unit">Объект устройства Perco драйвера.</param>
        /// <param name="st">Программный объект состояния.</param>
        /// <returns>Возвращает <see langword="true"/> если устройство является дочерним для контроллера.</returns>
        private static bool isChild(IUnit unit, StateOutput st)
        {
            // The unit type must match the resource type. The root controller has no address
            // check, so for it the type match alone is enough.
            var flag = unit.InternalType == st.ResourceType;
            if (unit.InternalType != "DRALARIA_PERCO")
            {
                flag &= unit.Settings.Get<int>("address", -1) == st.ResourceId;
            }
            return flag;
        }

        /// <summary>
        /// Возвращает описание события.
        /// </summary>
        /// <param name="ev">Программный формат события.</param>
        /// <param name="localizer">Локализатор событий.</param>
        /// <param name="personName">Отображаемое имя пользователя (кем сгенерировано событие).</param>
        /// <returns>Возвращает описание события.</returns>
        private static string getDescription(EventOutput ev, IStringLocalizer localizer, string personName)
        {
            // The key is built from the event type, for example type 17 gives "perco_v3_ev_17".
            var description = localizer[$"perco_v3_ev_{ev.EventType}"].Value;

            // The tuple order is (time violation, place violation); both present appends both
            // texts in that order.
            description = ev.Violations switch
            {
                (true, false) => $"{description} {localizer["time_violation"]}",
                (false, true) => $"{description} {localizer["place_violation"]}",
                (true, true) => $"{description} {localizer["time_violation"]} {localizer["place_violation"]}",
                _ => description
            };
            return description;
        }

        /// <summary>
        /// Возвращает считыватель в случае, если контроллер. 
        /// Контроллер Perco может возвращать в сообщении в качестве источника события сам контроллер!
        /// </summary>
        private static IUnit? getReaderUid(IUnit? u, Nullable<int> dir)
        {
            // When no child has the given direction, or the direction is null, the unit itself is
            // returned, so the event is attached to the executive unit rather than lost.
            var not_found_reader = u?.GetNode(x => x.Settings.Get("direction", -1) == dir) ?? null;
            not_found_reader ??= u;
            return not_found_reader;
        }

        /// <summary>
        /// Возвращает связанное состояние для устройства в качестве абстрактного объекта стандарта IXRAREN.
        /// </summary>
        /// <param name="unit">Узел устройства.</param>
        /// <param name="localizer">Локализатор событий.</param>
        /// <param name="isConnected">Признак наличия подключения.</param>
        /// <returns>Возвращает описанный абстрактный объект.</returns>
        public static IStates? GetConnect(this IUnit unit, IStringLocalizer localizer, bool isConnected)
        {
            var state_d = unit.CreateState("DISCONNECTED", localizer[("state_" + unit.InternalType + "_DISCONNECTED").ToLower()], !isConnected);
            var state_c = unit.CreateState("CONNECTED", localizer[("state_" + unit.InternalType + "_CONNECTED").ToLower()], isConnected);

            // The | evaluates both updates, so both states are always updated; a non-null result
            // means at least one of the two changed.
            if (unit.ListCurrentStates.Update(state_c) | unit.ListCurrentStates.Update(state_d))
            {
                return unit.ListCurrentStates;
            }

            return null;
        }

        /// <summary>
        /// Обновляет состояние подключения корневого устройства.
        /// </summary>
        /// <param name="root">Корневой узел устройства.</param>
        /// <param name="localizer">Локализатор событий.</param>
        /// <param name="connectionState">Признак наличия подключения.</param>
        /// <returns>Возвращает текущие состояния и событие подключения либо пару пустых значений при отсутствии изменений.</returns>
        public static (IStates?, IEvent?) UpdateConnection(this IUnit root, IStringLocalizer localizer, bool connectionState)
        {
            var state_d = root.CreateState("DISCONNECTED", localizer["DISCONNECTED".ToLower()], !connectionState);
            var state_c = root.CreateState("CONNECTED", localizer["CONNECTED".ToLower()], connectionState);

            // Обновляем оба состояния.
            var changed = root.ListCurrentStates.Update(state_d) | root.ListCurrentStates.Update(state_c);
            // The event is raised only on a change, so repeated reports of the same connection
            // state produce no duplicate events.
            if (changed)
            {
                var ev = connectionState
                    ? root.CreateEvent("CONNECTED", localizer["CONNECTED".ToLower()])
                    : root.CreateEvent("DISCONNECTED", localizer["DISCONNECTED".ToLower()]);
                return (root.ListCurrentStates, ev);
            }

            // The pair of nulls tells the caller there is nothing to publish.
            return (null, null);
        }

        /// <summary>
        /// Возвращает состояния для экземпляра визита типа - <see cref="StateOutput"/>. При этом результатом исполнения метода является информация о состоянии
        /// дочернего устройства переданного для обработки как объект визита.
        /// </summary>
        /// <param name="unit">Узел устройства.</param>
        /// <param name="localizer">Локализатор состояний.</param>
        /// <param name="st">Информация о состоянии.</param>
        /// <returns>Экземпляр описывающий состояние внутреннего дочернего устройства Perco контроллера.</returns>
        public static IStates? GetState(this IUnit unit, IStringLocalizer localizer, StateOutput st)
        {
            // An executive unit is resolved down to its reader only for direction 0 or 1; any
            // other direction falls through to the default branch and the state lands on the
            // executive unit itself.
            var reader = st.ResourceType switch
            {
                "DRALARIA_PERCO_EXEC" when st.Direction is >= 0 and <= 1 =>
                    unit.GetNode<IUnit>(x => isChild(x, st))?.GetNode<IUnit>(x => x.Settings.Get<int>("direction", -1) == st.Direction),

                "DRALARIA_PERCO_PAD" => unit.GetNode<IUnit>(x =>
                    x.InternalType is "DRALARIA_PERCO_PAD_INPUT" or "DRALARIA_PERCO_PAD_OUTPUT" or "DRALARIA_PERCO_PAD_SYS_INPUT" or "DRALARIA_PERCO_PAD_SYS_OUTPUT"
                    && x.Settings.Get<int>("address", -1) == st.ResourceId),

                "DRALARIA_PERCO_READER_OBJ" => unit.GetNode<IUnit>(x =>
                        x.InternalType is "DRALARIA_PERCO_READER_OBJ"
                        && x.Settings.Get<int>("address", -1) == st.ResourceId),

                _ => unit.GetNode<IUnit>(x => isChild(x, st))
            };

            // A state for a device not present in the tree is dropped.
            if (reader is null) return null;

            var flag = false;
            // An empty state list makes no change and leads to null.
            foreach (var state in st.States)
            {
                var localization = localizer.GetStateLocalization(reader, state.Id);
                var newStore = reader.CreateState(state.Id, localization, state.IsActive);

                // Обновляем состояние текущих объектов.
                flag |= reader.ListCurrentStates.Update(newStore);
            }
            // Проверяем наличие обновлений состояний.
            if (flag)
            {
                return reader.ListCurrentStates;
            }
            // При отсутствии изменений в информации состояния возвращаем null.
            return null;
        }

        /// <summary>
        /// Вызывает метод ответа на запрос проверки идентификатора.
        /// </summary>
        /// <param name="root">Корневой узел устройства.</param>
        /// <param name="api">Api ответов на запросы верификации контроллера.</param>
        /// <param name="logic">Логика проверки идентификаторов.</param>
        /// <param name="verify">Экземпляр сообщения визита запроса проверки идентификатора</param>
        /// <param name="token">Токен отмены операции.</param>
        public static async ValueTask<IEvent?> ProceedVerificationRequest(this IUnit root, IVerifyApi api, IVerificationLogic logic, VerifyOutput verify, CancellationToken token)
        {
            // Контроллер в поле номера верификации присылает значение на 1 меньше, чем адрес исполнительного устройства!
            var executor = root.GetNode<IUnit>(x => x.InternalType == "DRALARIA_PERCO_EXEC" && x.Settings.Get<int>("address", -1) == verify.Number + 1);
            if (executor is null)
            {
                return null;
            }

            // A node found by direction that does not implement IReader counts as not found,
            // because VerifyTimeout and Uid are taken from the reader interface.
            var reader = executor.GetNode<IUnit>(x => x.Settings.Get<int>("direction", -1) == verify.Dir) switch
            {
                IReader reader_interface => reader_interface,
                _ => null
            };
            if (reader is null)
            {
                return null;
            }

            // The card number becomes its decimal string, so card 123456 becomes "123456".
            var id = new Identifier<SmartCard>(new SmartCard(0, verify.Card.ToString(), "", ""));

            var request = new VerificationRequest<IIdentifier, VerifyOutput>(
                Guid.NewGuid(),
                verify.Uid,
                reader.Uid, 
                [id],
                verify,
                reader.VerifyTimeout);

            // Отправляем запрос на проверку.
            var response = await logic.SendRequest(request, token);
            // Void is answered with Deny just like Deny, so the controller always gets a negative
            // answer unless access is explicitly allowed.
            var sas = response.VerificationResult switch
            {
                VerificationResult.Allowed => await api.Accept(response.StateObject, token),
                VerificationResult.Denied => await api.Deny(response.StateObject, token),
                VerificationResult.Timeout => await api.Deny(response.StateObject, token)
            };


            // The result is always null; the answer goes back to the controller through the api
            // call, not through an event.
            return null;
        }

        /// <summary>
        /// Возвращает событие на основании информации полученной из запроса в Perco Web просмотра событий.
        /// </summary>
        /// <param name="unit">Узел устройства.</param>
        /// <param name="localizer">Локализатор событий.</param>
        /// <param name="ev">Результат запроса событий в драйвер.</param>
        /// <param name="session">Сессия Perco-Web</param>
        /// <param name="personProvider">Провайдер данных по пользователям.</param>
        /// <param name="logger">Экземпляр журнала событий.</param>
        /// <param name="token">Токен завершения задачи.</param>
        /// <returns>Объект события драйвера.</returns>
        public static async Task<IEvent?> GetEvent(this IUnit unit, IStringLocalizer localizer, EventOutput ev,
            IPercoApi session, IDataProvider<Person> personProvider, ILogger logger, CancellationToken token)
        {
            // The grubber api is disposed when the method returns, so it is opened once per event,
            // even when no username lookup is needed.
            using var grubberApi = await session.GetGrubberApi(token);

            #region Создание экземпляров программных объектов в формат IXRAREN.
            var foundUnit = ev.ResourceType switch
            {
                "DRALARIA_PERCO" => unit,
                "DRALARIA_PERCO_EXEC" => getReaderUid(unit.GetNode<IUnit>(x =>
                    x.InternalType == ev.ResourceType
                    && x.Settings.Get<int>("address", -1) == ev.Address), ev.Direction), // Получаем считыватель.
                "DRALARIA_PERCO_PAD" => unit.GetNode<IUnit>(x => x is Pad y && y.Address == ev.Address),
                _ => unit.GetNode<IUnit>(x =>
                    x.InternalType == ev.ResourceType
                    && x.Settings.Get<int>("address", -1) == ev.Address)
            };
            // Falling back to the root means an event from an unknown resource is still published,
            // on the controller node.
            foundUnit ??= unit;

            // The protocol version goes into every event's settings so consumers can interpret the
            // other fields per version.
            var pairs = new Dictionary<string, object> { { "protocol_version", ev.ProtocolVersion } };

            // Формируем настройки с учетом версии протокола.
            var settings = SettingsExtension.CreateSettings(pairs);

            #region Добавляем в настройки идентификаторы, по которым было сгенерировано событие.
            // A zero card code means no card, so it adds no identifier.
            foreach (ulong code in ev.Cards.ToArray())
            {
                if (code is 0)
                {
                    continue;
                }
                // Создаем универсальную структуру для визита.
                var id = new Identifier<SmartCard>(new SmartCard(0, code.ToString(), "", ""));

                // The card format is read from the unit the method was called on, not from the
                // unit that was found, so every identifier in one event uses the same format.
                var format = (CardFormat)unit.Settings.Get("card_format", 0);
                // Добавляем в настройки информацию об идентификаторе, по которому было сгенерировано событие.
                settings.SetIdentifier(id, format);
            } 
            #endregion

            // Добавляем в настройки информацию что даное событие сгенерировал пользователь.
            var personName = string.Empty;
            if (!string.IsNullOrWhiteSpace(ev.PersonUid))
            {
                // Выполняем поиск пользователя в локальной базе данных.
                if (await findPersonByAcct(personProvider, ev.PersonUid, token) is Person pe_local)
                {
                    // Пользователь в локальной базе данных найден.
                    logger.LogTrace(DriverConsts.LogId, "User found in local storage. Acct: {0}, Uid: {1}", ev.PersonUid, pe_local.Uid);
                    // Only the uid is stored for a local person. personName stays empty, so the
                    // description carries no name in this case.
                    settings.SetPersonUid(pe_local.Uid);
                }
                else
                {
                    // Выполняем поиск пользователя используя API.
                    var value = await grubberApi.GetUsername(ev.PersonUid, token);
                    if (value.IsOK)
                    {
                        // Сохраняем полученное имя пользователя.
                        personName = value.Result;

                        var pe_api = new Person { Uid = ev.PersonUid, Bio = new Bio { Name = personName } };
                        settings.SetPerson(pe_api);
                        // The person is stored twice, through SetPerson and under the "person"
                        // key, so readers of either form find the name taken from the controller.
                        settings.Set("person", pe_api);

                        logger.LogTrace(DriverConsts.LogId, "Received username from controller. Acct: {0}", ev.PersonUid);
                    }
                    else
                    {
                        // Имя пользователя получить не удалось.
                        logger.LogWarning(DriverConsts.LogId, "Unable to specify the username. Acct: {0}", ev.PersonUid);
                    }
                }
            }
            else
            {
                logger.LogTrace(DriverConsts.LogId, "\"PersonUid\" field is empty. Event type: {0}", ev.EventType);
            }

            // Выполняем поиск пользователей, подтвердивших действие.
            if (ev.Confirmations.Length > 0)
            {
                for (var i = 0; i < ev.Confirmations.Length; i++)
                {
                    // The index i keeps the position from the controller. A null entry is skipped,
                    // but later confirmations keep their original slot.
                    string? confirmAcct = ev.Confirmations.Span[i];
                    if (confirmAcct is not null)
                    {
                        var pe_cnf = await findPersonByAcct(personProvider, confirmAcct, token);
                        // When no local person matches, the raw account string is stored, so every
                        // non-null confirmation still yields an entry.
                        settings.SetConfirmationUid(pe_cnf?.Uid ?? confirmAcct, i);
                    }
                }
            }
            #endregion

            // Получаем локализованное имя события.
            var friendlyName = localizer[$"perco_v3_ev_{ev.EventType}"];
            // A missing translation is only logged, and the event is still created with what the
            // localizer returned.
            if (string.IsNullOrEmpty(friendlyName))
            {
                logger.LogWarning(DriverConsts.LogId, "Event friendly name is empty. HeadLine: {0}. EventType: {1}", ev.HeadLine, ev.EventType);
            }

            // The event takes its time from the controller message, not from the time it was
            // received.
            return foundUnit.CreateEvent(ev.HeadLine, friendlyName, getDescription(ev, localizer, personName), settings, ev.Time);
        }

        /// <summary>
        /// Выполняет поиск пользователя по номеру его аккаунта.
        /// </summary>
        /// <param name="personProvider">Провайдер данных пользователей.</param>
        /// <param name="acct">Номер аккаунта пользователя (может быть как aid так и uid ключи).</param>
        /// <param name="token">Токен отмены операции.</param>
        /// <returns>Возвращает найденный объект описывающий пользователя.</returns>
        private static async ValueTask<Person?> findPersonByAcct(IDataProvider<Person> personProvider, string acct, CancellationToken token)
        {
            // Выполняем поиск пользователя по его Uid ключу (не серийный номер aid).
            if (await personProvider.Find(new Person { Uid = acct }, token) is Person p)
            {
                return p;
            }

            // Выполняем поиск пользователя по его aid ключу.
            if (!int.TryParse(acct, out var serialId) || serialId <= 0)
            {
                return null;
            }

            // The serial id is checked again on the result so that a provider match on another
            // field is not accepted.
            if (await personProvider.Find(new Person { SerialId = serialId }, token) is Person and { SerialId: var v } found && v == serialId)
            {
                return found;
            }

            return null;
        }
    }
}
