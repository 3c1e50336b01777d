using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.lib.driver.@extension;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class StateExtension
{
    /// <summary>
    /// Создает локализованное состояние для заданного устройства.
    /// </summary>
    /// <remarks>
    /// Название состояния локализуется с помощью `localizer`. 
    /// Если время не указано, используется текущее время UTC; 
    /// если уровень тревоги не указан, он определяется по названию состояния.
    /// </remarks>
    /// <param name="unit">Экземпляр устройства, для которого создается состояние.</param>
    /// <param name="state">Название состояния.</param>
    /// <param name="localizer">Экземпляр `IStringLocalizer` для локализации названия состояния.</param>
    /// <returns>
    /// Объект `IState`, представляющий локализованное состояние устройства.
    /// </returns>
    internal static IState CreateLocalizedState(
        this IUnit unit, string state, IStringLocalizer localizer,
        AlarmLevel? level = null, string description = "", DateTime? wasOccurred = null,
        bool isActive = true) =>
            unit.CreateState(state,
                localizer.GetStateLocalization(unit, state),
                isActive, description,
                wasOccurred ?? DateTime.UtcNow,
                level ?? getAlarmLevel(state));

    /// <summary>
    /// Создает локализованное событие для указанного устройства.
    /// </summary>
    /// <remarks>
    /// Название события локализуется с помощью `localizer`. 
    /// Если параметры не указаны, используются текущее время и базовые настройки.
    /// </remarks>
    /// <param name="unit">Экземпляр устройства, для которого создается событие.</param>
    /// <param name="event">Название события, которое требуется локализовать.</param>
    /// <param name="localizer">Экземпляр `IStringLocalizer` для локализации названия события.</param>
    /// <returns>
    /// Объект `IEvent`, содержащий информацию о событии устройства, включая локализованное название.
    /// </returns>
    internal static IEvent CreateLocalizedEvent(
        this IUnit unit, string @event, IStringLocalizer localizer,
        string description = "", DateTime? wasOccured = null,
        ISettings? settings = null) =>
            unit.CreateEvent(@event,
                localizer.GetEventLocalization(unit, @event),
                description, settings: settings ?? new IxrarenSettings<object>(), wasOccured ?? DateTime.Now);

    /// <summary>
    /// Создает событие для указанного устройства с локализованным сообщением.
    /// </summary>
    /// <remarks>
    /// Метод создает событие с указанным именем, локализованным сообщением и дополнительной информацией. 
    /// Если параметры не указаны, используются значения по умолчанию. 
    /// Локализованное сообщение формируется с использием переданного объекта `localizer`.
    /// </remarks>
    /// <param name="unit">Экземпляр устройства, для которого создается событие.</param>
    /// <param name="event">Название события, которое нужно создать.</param>
    /// <param name="localizer">Экземпляр строкового локализатора для создания локализованного сообщения события.</param>
    /// <param name="description">Описание события. По умолчанию пустая строка.</param>
    /// <param name="wasOccured">Время возникновения события. Если не указано, используется текущее системное время.</param>
    /// <param name="settings">Дополнительные параметры для события. Если не указаны, создается объект с базовыми настройками.</param>
    /// <returns>
    /// Объект `IEvent`, представляющий созданное событие с указанными параметрами и локализованным сообщением.
    /// </returns>
    internal static IEvent CreateEvent(
        this IUnit unit, string @event, IStringLocalizer localizer,
        string description = "", DateTime? wasOccured = null,
        ISettings? settings = null) =>
            unit.CreateEvent(@event, localizer[@event], description, settings: settings ?? new IxrarenSettings<object>(), wasOccured ?? DateTime.Now);

    /// <summary>
    /// Отключает указанное состояние для заданного устройства и записывает изменение в шину данных.
    /// </summary>
    /// <remarks>
    /// Метод выполняет отключение состояния устройства, создавая локализованную версию состояния с учетом языка, 
    /// указанного в `localizer`, и записывает изменения в шину данных. 
    /// Возвращает `true`, если состояние успешно обновлено, или `false`, если обновление не было выполнено.
    /// </remarks>
    /// <param name="unit">Экземпляр устройства, для которого необходимо изменить состояние.</param>
    /// <param name="bus">Шина данных, в которую записывается обновленное состояние.</param>
    /// <param name="localizer">Экземпляр `IStringLocalizer` для локализации названий состояний.</param>
    /// <param name="state">Название состояния, которое требуется отключить.</param>
    /// <param name="token">Токен отмены для асинхронной операции записи в шину данных.</param>
    /// <returns>
    /// `true`, если состояние успешно обновлено и записано в шину данных; 
    /// `false`, если обновление состояния не выполнено.
    /// </returns>
    internal static async Task<bool> UnsetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer,
        string state, CancellationToken token) =>
            await setState(unit, bus, unit.CreateLocalizedState(state, localizer, isActive: false), token);

    /// <summary>
    /// Изменяет состояние указанного устройства и записывает обновление в шину данных.
    /// </summary>
    /// <remarks>
    /// Метод устанавливает состояние и событие с тем же названием, используя переданный локализатор,
    /// и записывает обновление в шину данных. 
    /// Возвращает `true`, если состояние успешно обновлено, или `false`, если обновление не было выполнено.
    /// </remarks>
    /// <param name="unit">Экземпляр устройства, для которого необходимо изменить состояние.</param>
    /// <param name="bus">Шина данных, используемая для записи обновленного состояния.</param>
    /// <param name="localizer">Экземпляр `IStringLocalizer` для локализации названий состояний.</param>
    /// <param name="state">Название состояния, которое требуется установить.</param>
    /// <param name="token">Токен отмены для асинхронной операции записи в шину данных.</param>
    /// <returns>
    /// Возвращает `true`, если состояние успешно обновлено и записано в шину данных; 
    /// `false`, если обновление не выполнено.
    /// </returns>
    internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer,
        string state, CancellationToken token) =>
            await unit.SetState(bus, localizer, state, state, token);

    /// <summary>
    /// Устанавливает состояние для указанного устройства и связывает его с событием, 
    /// используя шину данных и локализатор для преобразования имен состояний и событий.
    /// </summary>
    /// <remarks>
    /// Метод сначала проверяет, активно ли переданное состояние. Если состояние уже активно, 
    /// метод прекращает выполнение и возвращает `false`. В противном случае он выполняет следующие шаги:
    /// 
    /// 1. Для устройств типа `SECTOR` находит привязку для указанного состояния из коллекции состояний.
    /// 2. Проверяет, активны ли другие состояния из той же привязки, и отключает их перед активацией нового состояния.
    /// 3. Создает локализованные объекты состояния и события с помощью переданного локализатора.
    /// 4. Обновляет состояние устройства и записывает его в шину данных.
    /// </remarks>
    /// <param name="unit">Устройство, для которого необходимо установить состояние.</param>
    /// <param name="bus">Шина данных для записи изменений состояния и событий.</param>
    /// <param name="localizer">Локализатор для преобразования имен состояний и событий.</param>
    /// <param name="state">Имя состояния, которое нужно установить.</param>
    /// <param name="event">Имя события, связанного с состоянием.</param>
    /// <param name="token">Токен отмены для управления задачей.</param>
    /// <returns>
    /// Возвращает `true`, если состояние успешно установлено и изменения записаны в шину данных; 
    /// `false` если состояние уже активно.
    /// </returns>
    /// <exception cref="CoreException">
    /// Исключение выбрасывается, если состояние не найдено в привязках (например, для устройства типа `SECTOR`).
    /// </exception>
    internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer,
        string state, string @event, CancellationToken token)
    {
        // A state that is already active is left alone and nothing is written, so repeated device
        // reports do not produce duplicate states or events on the bus.
        if (unit.IsActiveStates(state))
            return false;

        // The step that switches off the other states in the same binding runs only for units
        // whose type is SECTOR. For every other type, switching off the rest of a binding is left
        // to the states container's own Update.
        if (unit.Type == UnitType.Root)
        {
            // The first binding that contains the state wins. If a state appears in several
            // bindings, only the group with that key is cleared.
            var bind = Driver.StateBinds
                .FirstOrDefault(x => x.Value.Contains(state));

            // When no binding contains the state, `bind` is the default pair and its Value is
            // null. The method throws instead of setting a state that nothing could ever switch
            // off.
            if (bind.Value is null)
                throw new CoreException($"{state} state is not present in the binding");

            // This query is lazy, so each `Any` below re-reads the collection. States switched off
            // earlier in the loop are therefore no longer counted as active.
            var activeStates = unit.ListCurrentStates.StatesCollection
                .Where(x => x.IsActive);

            foreach (var (_, states) in Driver.StateBinds
                .Where(x => x.Key == bind.Key))
            {
                foreach (var st in states)
                {
                    // The target state is skipped so the early return above stays the only guard
                    // against setting it twice.
                    if (st == state) continue;

                    if (activeStates.Any(x => x.State == st))
                        await unit.UnsetState(bus, localizer, st, token);
                }
            }
        }
        // The state is written before its event, and the event is written only if the state update
        // succeeded. Both are built from the same localizer.
        return await unit.setState(bus,
            unit.CreateLocalizedState(state, localizer),
            unit.CreateLocalizedEvent(@event, localizer), token);
    }

    /// <summary>
    /// Устанавливает начальные состояния для всех дочерних устройств указанного устройства.
    /// </summary>
    /// <remarks>
    /// Метод выполняет поиск всех дочерних устройств указанного устройства и устанавливает для них начальные состояния.
    /// 
    /// Для устройств типов `DETECTOR`, `DETECTOR_GROUP`, `SEGMENT`, `LIP_INPUT` и `INPUT` начальные состояния 
    /// устанавливаются с учетом настроек ARM/DISARM.  Состояние ARM или DISARM определяется на основе кэшированных 
    /// настроек устройства.
    /// 
    /// Для других типов устройств устанавливается состояние `UNKNOWN`.
    /// </remarks>
    /// <param name="root">Корневой узел устройства, для которого необходимо установить начальные состояния.</param>
    /// <param name="bus">Шина данных для записи изменений состояния.</param>
    /// <param name="repository">Репозиторий устройств для получения кэшированных настроек Arm/Disarm.</param>
    /// <param name="localizer">Локализатор для названий состояний.</param>
    /// <param name="token">Токен отмены для управления задачей.</param>
    internal static async Task SetInitChildStates(this IUnit root, IDataBus<IIxrarenModel> bus,
        IPeridectPlusRepository repository, IStringLocalizer localizer, CancellationToken token)
    {
        // Cancellation is checked only once, before the loop. A token cancelled during the loop is
        // still passed to each repository and bus call.
        if (token.IsCancellationRequested)
            return;

        // The first node returned by GetNodes is skipped, on the understanding that it is the root
        // itself, so that only its children get initial states.
        foreach (var unit in root.GetNodes()
            .Skip(1))
        {
            // These are the unit types whose state bindings include an ARM/DISARM pair. Other
            // child types never receive ARM or DISARM here.
            if (unit is units.children.Detector
                || unit is units.children.DetectorGroup
                || unit is units.children.Segment
                || unit is units.children.LipInput
                || unit is units.children.Input)
            {
                var settings = await repository.GetCachedSettings(unit.InternalType, unit.Uid, token);

                // When no settings are cached, or IsArm is null, the unit starts armed.
                bool isArm = settings?.IsArm ?? true;

                // ARM/DISARM sits in its own binding, separate from UNKNOWN. Setting UNKNOWN next
                // therefore leaves the arm state active alongside it.
                await unit.SetState(bus, localizer, isArm ? States.ARM : States.DISARM, token);
                await unit.SetState(bus, localizer, States.UNKNOWN, token);
            }
            else
            {
                await unit.SetState(bus, localizer, States.UNKNOWN, token);
            }
        }
    }

    /// <summary>
    /// Проверяет, активны ли все указанные состояния у заданного устройства.
    /// </summary>
    /// <remarks>
    /// Метод проверяет, активны ли все переданные состояния у указанного устройства. 
    /// Если хотя бы одно из состояний отсутствует в списке состояний устройства или неактивно, метод возвращает `false`. 
    /// В противном случае возвращается `true`, указывая на то, что все переданные состояния активны.
    /// </remarks>
    /// <param name="unit">Устройство, для которого проверяются состояния.</param>
    /// <param name="states">Массив названий состояний, которые нужно проверить на активность.</param>
    /// <returns>
    /// Возвращает `true`, если все указанные состояния активны в списке состояний устройства; 
    /// `false`, если хотя бы одно состояние отсутствует или неактивно.
    /// </returns>
    internal static bool IsActiveStates(this IUnit unit, params string[] states) =>
        states.All(s => unit.ListCurrentStates.StatesCollection.Any(x => x.State == s && x.IsActive));

    /// <summary>
    /// Проверяет, активно ли хотя бы одно из указанных состояний у заданного устройства.
    /// </summary>
    /// <remarks>
    /// Метод проверяет, активно ли хотя бы одно из переданных состояний у заданного устройства. 
    /// Состояния считаются активными, если они присутствуют в списке состояний устройства и помечены как активные. 
    /// Если хотя бы одно из состояний удовлетворяет этому условию, метод возвращает `true`. 
    /// В противном случае, если ни одно из состояний не активно, возвращается `false`.
    /// </remarks>
    /// <param name="unit">Устройство, для которого проверяются состояния.</param>
    /// <param name="states">Массив названий состояний, которые нужно проверить на активность.</param>
    /// <returns>
    /// Возвращает `true`, если хотя бы одно из указанных состояний активно у заданного устройства; 
    /// `false`, если ни одно из состояний не активно.
    /// </returns>
    internal static bool IsAnyActiveStates(this IUnit unit, params string[] states) =>
        states.Any(s => unit.ListCurrentStates.StatesCollection.Any(x => x.State == s && x.IsActive));

    /// <summary>
    /// Maps a device mode reported by the controller to a driver state name. Any mode not listed
    /// here becomes UNDEFINED_MODE instead of throwing.
    /// </summary>
    internal static string GetState(this DeviceMode mode) =>
        mode switch
        {
            DeviceMode.WORKING_MASTER => States.WORKING_MASTER_MODE,
            DeviceMode.WORKING_SLAVE => States.WORKING_SLAVE_MODE,
            DeviceMode.WORKING_COMBI_MASTER => States.WORKING_COMBI_MASTER_MODE,
            DeviceMode.WORKING_DEBUG => States.WORKING_COMBI_SLAVE_MODE,
            DeviceMode.SERVICE_CONFIG => States.SERVICE_CONFIG_MODE,
            DeviceMode.SERVICE_RAW_FILE => States.SERVICE_RAW_FILE_MODE,
            DeviceMode.SERVICE_RAW_PORT_LM1 => States.SERVICE_RAW_PORT_LM1_MODE,
            DeviceMode.SERVICE_RAW_PORT_LM2 => States.SERVICE_RAW_PORT_LM2_MODE,
            DeviceMode.SERVICE_LOG_INPUT => States.SERVICE_LOG_INPUT_MODE,
            DeviceMode.SERVICE_TEST_LOGICAL => States.SERVICE_TEST_LOGICAL_MODE,
            DeviceMode.WORKING_COMBI_SLAVE => States.WORKING_COMBI_SLAVE_MODE,
            DeviceMode.INVALID_LICENCE => States.INVALID_LICENSE_MODE,
            _ => States.UNDEFINED_MODE
        };

    /// <summary>
    /// Used when the caller passes no level. Only these fault and alarm names are raised as Alarm;
    /// every other state, including UNKNOWN, is Normal.
    /// </summary>
    private static AlarmLevel getAlarmLevel(string state)
    {
        return state switch
        {
            States.DETECTION_BUS_ERROR
            or States.BUS_INACTIVE
            or "DISCONNECTED"
            or "ERROR"
            or States.PREALARM
            or States.LINE_BREAK
            or States.ALARM1
            or States.ALARM2 => AlarmLevel.Alarm,

            _ => AlarmLevel.Normal
        };
    }

    /// <summary>
    /// Устанавливает новое состояние для указанного устройства и записывает изменение в шину данных.
    /// </summary>
    /// <remarks>
    /// Метод пытается обновить состояние указанного устройства. 
    /// Если состояние успешно обновлено, изменения записываются в шину данных. 
    /// Возвращает `true`, если состояние было успешно обновлено и записано, 
    /// или `false`, если обновление состояния не выполнено.
    /// </remarks>
    /// <param name="unit">Устройство, для которого необходимо обновить состояние.</param>
    /// <param name="bus">Шина данных, в которую записывается обновленное состояние.</param>
    /// <param name="state">Новое состояние для устройства.</param>
    /// <param name="token">Токен отмены для управления операцией записи в шину данных.</param>
    /// <returns>
    /// Возвращает `true`, если состояние успешно обновлено и записано в шину данных; 
    /// `false` если обновление состояния не выполнено.
    /// </returns>
    private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, CancellationToken token)
    {
        // The current state list is written to the bus only when Update reports a change, so calls
        // that change nothing cause no bus traffic.
        if (unit.setState(state))
        {
            await bus.Write(unit.ListCurrentStates, token);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Устанавливает новое состояние и событие для указанного устройства, записывает изменения в шину данных.
    /// </summary>
    /// <remarks>
    /// Метод пытается обновить состояние указанного устройства с помощью вызова `setState`. 
    /// Если состояние успешно обновлено, оно и связанное с ним событие записываются в шину данных.
    /// </remarks>
    /// <param name="unit">Устройство, для которого необходимо обновить состояние и событие.</param>
    /// <param name="bus">Шина данных, в которую записываются обновленные состояние и событие.</param>
    /// <param name="state">Новое состояние для устройства.</param>
    /// <param name="event">Событие, связанное с новым состоянием.</param>
    /// <param name="token">Токен отмены для управления операцией записи в шину данных.</param>
    /// <returns>
    /// Возвращает `true`, если состояние и событие успешно обновлены и записаны в шину данных; 
    /// `false`, если обновление состояния не выполнено.
    /// </returns>
    private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus,
        IState state, IEvent @event, CancellationToken token)
    {
        // The event depends on the state write. If the state did not change, the event is dropped
        // as well.
        if (await unit.setState(bus, state, token))
        {
            await bus.Write(@event, token);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Устанавливает новое состояние для указанного устройства.
    /// </summary>
    /// <remarks>
    /// Метод пытается обновить состояние устройства, используя переданный `state`. 
    /// Если состояние успешно обновлено, метод возвращает `true`. 
    /// В противном случае, если обновление не выполнено, возвращает `false`.
    /// </remarks>
    /// <param name="unit">Устройство, для которого необходимо обновить состояние.</param>
    /// <param name="state">Новое состояние, которое нужно установить для устройства.</param>
    /// <returns>
    /// Возвращает `true`, если состояние устройства было успешно обновлено; 
    /// `false`, если обновление состояния не выполнено.
    /// </returns>
    private static bool setState(this IUnit unit, IState state) => unit.ListCurrentStates.Update(state);
}
