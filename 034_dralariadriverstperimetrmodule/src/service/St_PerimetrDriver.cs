/*
 * Runs a driver for a perimeter security panel. On start it gets the panel API from the service
 * provider, reads the connection settings from the root node, and then loops: it streams states
 * and events from the API onto the root's data bus and keeps the connection state up to date. The
 * last error message is kept across loop passes so that a repeated error is logged only once.
 * Configuration download turns the panel's config into units two levels deep. Commands are mapped
 * to API calls and answered with an info or error event. A change to the root's settings cancels
 * the running loop and starts it again.
 */
using System.Runtime.ExceptionServices;
using dralaria.driver.st_perimetr.module.api;
using dralaria.driver.st_perimetr.module.api.communication.exceptions;
using dralaria.driver.st_perimetr.module.api.interfaces;
using dralaria.driver.st_perimetr.module.api.models;
using dralaria.driver.st_perimetr.module.consts;
using dralaria.driver.st_perimetr.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.exception;
using dralaria.lib.driver.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.extension;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.st_perimetr.module.service;

/// <summary>
/// Основной класс драйвера PUIS.
/// </summary>
public class St_PerimetrDriver : Driver<IStPerimetrApi>
{
    /// <summary>
    /// Лог
    /// </summary>
    private readonly ILogger _logger;

    /// <summary>
    /// Задействованный код драйвера, нужно для фильтрации
    /// </summary>
    private readonly EventId _logEventId = new(DriverConst.LOG_ID, "ST-Perimetr");

    /// <summary>
    /// Локализатор
    /// </summary>
    private readonly IStringLocalizer _localizer;

    /// <summary>
    /// Used only to resolve the panel API at the start of PostInitialize.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Сообщение последней ошибки. Определяет уникальность
    /// </summary>
    private string errorMessage = string.Empty;

    /// <summary>
    /// Only stores the dependencies; the logger, mediator and localizer also go to the base driver.
    /// </summary>
    public St_PerimetrDriver(ILogger<St_PerimetrDriver> logger,
        IMediator mediator,
        IStringLocalizer<St_PerimetrDriver> stringLocalizer,
        IServiceProvider serviceProvider
        )
    : base(logger, mediator, stringLocalizer)
    {
        _serviceProvider = serviceProvider;
        _localizer = stringLocalizer;
        _logger = logger;
    }

    public override string Brand => "ST-Perimetr";

    public override string Model => "PUI-32";

    public override string Version => "1.0.0";

    public override string AsmName => "dralaria.driver.st_perimetr";

    /// <summary>
    /// The same string is matched as the root unit's InternalType in PerformAction.
    /// </summary>
    public override string ServiceOwner => "ST_PERIMETR_PUI_32";

    /// <summary>
    /// Выполняется после начала работы драйвера.
    /// В бессконечном цикле драйвер опрашивает сервер
    /// </summary>
    /// <param name="root"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    /// <exception cref="CoreException"></exception>
    /// <exception cref="Exception"></exception>
    protected override async ValueTask PostInitialize(RootNode<IStPerimetrApi> root, CancellationToken token)
    {
        // GetService returns null when no API is registered, hence the check below.
        var api = _serviceProvider.GetService<IStPerimetrApi>();

        if (api is null)
        {
            _logger.LogError(_logEventId, "API could not be created");
            throw new CoreException("API could not be created");
        }

        // The API is attached before the settings are read, so it is in place even when one of the
        // settings checks below throws.
        await root.SetupApi(api);

        _logger.LogTrace(_logEventId, "Connection started");

        ConnectionSettings cs;
        try
        {
            // Each of the three settings errors below sets DISCONNECTED, writes a localized error
            // event and rethrows, so the polling loop never starts with bad settings. Any other
            // exception leaves without a state change.
            cs = RootExt.GetConnectionSettings(root);
        }
        catch (PasswordLettersException ex)
        {
            _logger.LogError(_logEventId, "Password character exception: {0}", ex.Message);
            await root.SetState(Localizer, "DISCONNECTED", token);
            await root.DataBus.Write(EventExtension.CreateErrorEvent(root, Localizer, Localizer["password_prohibited_char"]), token);
            throw;
        }
        catch (PasswordLengthException ex)
        {
            _logger.LogError(_logEventId, "Password length exception: {0}", ex.Message);
            await root.SetState(Localizer, "DISCONNECTED", token);
            await root.DataBus.Write(EventExtension.CreateErrorEvent(root, Localizer, Localizer["password_too_long"]), token);
            throw;
        }
        catch (FormatException ex)
        {
            _logger.LogError(_logEventId, "Wrong format connection parameters: {0}", ex.Message);
            await root.SetState(Localizer, "DISCONNECTED", token);
            await root.DataBus.Write(EventExtension.CreateErrorEvent(root, Localizer, Localizer["wrong_connection_params"]), token);
            throw;
        }

        // The state stays UNKNOWN until the API yields its first ConnectionState.
        await root.SetState(Localizer, "UNKNOWN", token);

        // The two flags make the wrong-password and unauthorized events appear at most once per
        // PostInitialize run, and nothing resets them. AttempConnect counts communication failures
        // since the last received response.
        bool PasswordFailed = false;
        bool AttempLogged = false;
        int AttempConnect = 0;

        while (!token.IsCancellationRequested)
        {
            // The default states are written again at the start of every reconnect pass.
            foreach (var states in root.SetDefState(Localizer))
            {
                await root.DataBus.Write(states, token);
            }

            try
            {
                // If Process ends without throwing, the while loop starts a new pass at once, with
                // no delay and no DISCONNECTED state.
                await foreach (var response in api.Process(cs, token))
                {
                    if (response is ConnectionState)
                    {
                        await root.SetState(Localizer, "CONNECTED", token);
                    }
                    // Clearing the message after any response means that the same error after a
                    // good response is treated as new and logged in full.
                    errorMessage = string.Empty;

                    // A ConnectionState and any other unknown type map to null, so nothing more
                    // than the CONNECTED state above is written for them.
                    var retObj = response switch
                    {
                        PUIState state => (IIxrarenModel?)RootExt.SetState(root, Localizer, state),
                        PUIEvent evt => RootExt.GetEvent(root, Localizer, evt),
                        _ => null
                    };

                    if (retObj != null)
                        await root.DataBus.Write(retObj, token);
                    AttempConnect = 0;
                }
            }
            catch (Exception ex)
            {
                // A repeat of the previous message skips the switch entirely: it is logged at
                // debug level and goes straight to DISCONNECTED and the delay.
                if (errorMessage != ex.Message)
                {
                    errorMessage = ex.Message;

                    _logger.LogError(_logEventId, "Post init error: {0}", ex);

                    // Leaves the while loop, so a cancelled run ends without setting DISCONNECTED.
                    if (token.IsCancellationRequested)
                        break;

                    switch (ex)
                    {
                        case PasswordWrongException:
                            if (!PasswordFailed)
                            {
                                await root.DataBus.Write(EventExtension.CreateErrorEvent(root, Localizer, Localizer["wrong_password"]), token);
                                PasswordFailed = true;
                            }
                            break;

                        case UnauthorizedAccessException:
                            if (!AttempLogged)
                            {
                                await root.DataBus.Write(EventExtension.CreateErrorEvent(root, Localizer, Localizer["attemp_connect"]), token);
                                AttempLogged = true;
                            }
                            break;

                        case CommunicationException:
                            // "continue" here applies to the while loop. The first and second new
                            // communication errors start a new pass at once, without a state
                            // change or delay. The third one breaks out of the switch and falls
                            // through to DISCONNECTED.
                            if (++AttempConnect >= 3)
                            {
                                // Слишком много попыток соединения без ответа. Переводим Device в состояние DISCONNECTED
                                break;
                            }
                            // Заканчиваем текущий цикл без обновления состояния на DISCONNECTED
                            continue;

                        default:
                            break;
                    }
                }
                else
                {
                    _logger.LogDebug(_logEventId, "Post init error: {0}", errorMessage);
                }

                // Reached in every case except the continue above and the cancellation break. The
                // 500 ms pause spaces out reconnects, and Delay throws if the token is cancelled.
                await root.SetState(Localizer, "DISCONNECTED", token);
                await Task.Delay(500, token);
            }
        }
    }

    /// <summary>
    /// Проверка возможности дочерних узлов
    /// </summary>
    /// <param name="root"></param>
    /// <param name="unit"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    /// <exception cref="CoreException"></exception>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IStPerimetrApi> root,
        IUnit unit,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // As this is an async iterator, the check runs on the first MoveNextAsync, not at the
        // call.
        if (root.DeviceLogic is null)
        {
            throw new CoreException("Services isn't initialized");
        }

        var config = await root.DeviceLogic.GetConfiguration(token);
        // The root comes first with an empty parent id, then each loop under the root's Uid, then
        // each loop's direct children under that loop's Uid.
        yield return (string.Empty, root);

        foreach (var loop in config.Units)
        {
            var loopUnit = await ConstructUnit(root.Uid, loop.Type, loop.Name, loop.Settings, unit);
            yield return (root.Uid, loopUnit);

            foreach (var child in loop.Children)
            {
                var childUnit = await ConstructUnit(loopUnit.Uid, child.Type, child.Name, child.Settings, loopUnit);
                yield return (loopUnit.Uid, childUnit);
            }
        }
    }

    /// <summary>
    /// Выполнение команд
    /// </summary>
    /// <param name="root"></param>
    /// <param name="unit"></param>
    /// <param name="action"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    protected override async Task<IMessage> PerformAction(RootNode<IStPerimetrApi> root,
        IUnit unit,
        IAction action,
        CancellationToken token)
    {
        _logger.LogDebug(_logEventId, $"PerformAction \"{action.Id}\" on \"{unit.Uid}\"");

        // Проверяем, что сервис запущен
        if (root.DeviceLogic is null || _localizer is null)
        {
            throw new CoreException("Services isn't initialized");
        }

        var api = root.DeviceLogic;

        // A panel unit gives (0, 0). A channel gives its parent's number and its own, so channel 5
        // under loop 2 gives (2, 5). Any other unit gives its own number and section 0. getNumbers
        // runs outside the try, so its exception reaches the caller.
        var (partition, section) = unit.InternalType switch
        {
            "ST_PERIMETR_PUI_32" => (ushort.MinValue, ushort.MinValue),
            "ST_PERIMETR_CHANNEL" => getNumbers(root, unit),
            _ => (unit.Settings.Get<ushort>("number"), ushort.MinValue)
        };

        try
        {
            // The "when" guards send SYNC_TIME, ARM and DISARM to the panel-wide calls whenever
            // partition is 0. ARM and DISARM then pass the numbers of the root's direct children.
            // SYNC_TIME with a non-zero partition reaches the default arm and throws.
            var result = action.Id switch
            {
                "SYNC_TIME" when partition == ushort.MinValue => await api.SyncTime(token),
                "ARM" when partition == ushort.MinValue => await api.ArmAllSensors(root.GetChildren().Select(x => x.Settings.Get<ushort>("number")).ToArray(), token),
                "DISARM" when partition == ushort.MinValue => await api.DisarmAllSensors(root.GetChildren().Select(x => x.Settings.Get<ushort>("number")).ToArray(), token),
                "ARM" => await api.Arm(partition, section, token),
                "DISARM" => await api.Disarm(partition, section, token),
                "ACKNOWLEDGE" => await api.ClearAlarm(partition, token),
                _ => throw new Exception("Not supported action"),
            };

            // The extra flag is true only for ACKNOWLEDGE on a unit that reports connection loss.
            var actionDescription = action.Id.GetMessageDescription(result, action.Id == "ACKNOWLEDGE" && unit.IsLoopWithConnectionLoss(), _localizer);

            return root.CreateSysInfoEvent(_localizer, actionDescription);
        }
        catch (Exception ex)
        {// всё поймаем
            _logger.LogError(_logEventId, "PerformAction error: {0}", ex);
            // Every failure in the try, including an unsupported action, becomes an error event
            // and is not rethrown.
            return root.CreateErrorEvent(_localizer, _localizer["ACTION_NOT_COMPLETED".ToLower(), _localizer[action.Id.ToLower()]]);
        }
    }

    private (ushort partition, ushort section) getNumbers(IUnit root, IUnit unit)
    {
        // Searches the tree for the node whose direct children include this unit.
        var parent = root.GetNode(x => x.GetChildren().Any(child => child.Uid == unit.Uid));

        if (parent is null)
        {
            throw new Exception();
        }

        // A parent or unit without a number setting gives 0. A channel whose loop has no number
        // therefore gets partition 0 and takes the panel-wide ARM/DISARM path.
        return (parent.Settings.Get<ushort>("number", ushort.MinValue), unit.Settings.Get<ushort>("number", ushort.MinValue));
    }

    protected override Task UpdateSettings(
        RootNode<IStPerimetrApi> root,
        IUnit node,
        ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes,
        CancellationToken token)
    {

        if (root.DeviceLogic is null)
        {
            throw new CoreException("Services isn't initialized");
        }

        // Changes to non-root nodes are only logged.
        if (changes.Count > 0)
        {
            _logger.LogDebug(_logEventId, "Settings changed");

            if (node is RootNode<IStPerimetrApi>)
            {
                // The running loop is cancelled first, then PostInitialize restarts with the
                // root's token. The task is discarded, so this method returns without waiting for
                // the new loop.
                root.CancelTask();
                _ = PostInitialize(root, root.Token);
            }
        }

        return Task.CompletedTask;
    }
}
