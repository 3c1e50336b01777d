/*
 * Drives a Protege GX panel through an IProtegeApi held on the root node. Configuration download
 * pings the panel, then streams the root followed by each discovered unit. Actions are parsed from
 * ids such as "DOOR_3" and sent as panel commands addressed by the unit, its parent and its
 * grandparent. PostInitialize publishes the initial states and then loops until cancelled: it
 * builds a fresh API, logs in, writes polled states and events to the root's data bus, and
 * reconnects after any failure. A change to the address, login or password setting cancels the
 * root's task and starts that loop again.
 */
using Microsoft.Extensions.DependencyInjection;
using System.Runtime.CompilerServices;
using dralaria.driver.protege.module.extensions;
using dralaria.driver.protege.module.api;
using dralaria.driver.protege.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.protege.service;

public class ProtegeDriver : Driver<IProtegeApi>
{
    private readonly IFactory _factory;
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly ILogger<ProtegeDriver> _logger;
    private readonly IServiceScopeFactory _provider;
    private bool _isCardRead;
    public override string Brand => "ICT";

    public override string Model => "ProtegeGX";

    public override string Version => "1.0.0";

    public override string AsmName => "dralaria.driver.protege";
    public override string ServiceOwner => "PROTEGE_ROOT";

    public ProtegeDriver(IFactory factories, ILogger<ProtegeDriver> logger, IMediator mediator, IStringLocalizer<ProtegeDriver> stringLocalizer, IServiceScopeFactory serviceProvider, IUidGenerator<IUnit> uidGenerator)
        : base(logger, mediator, stringLocalizer)
    {
        _factory = factories;
        _logger = logger;
        _uidGenerator = uidGenerator;
        _provider = serviceProvider;
    }


    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IProtegeApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Without device logic on the root nothing can be sent, so the download fails as a driver
        // error.
        IProtegeApi bus = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.DRIVER_ERROR, null);

        // An unreachable panel aborts the download with a localized disconnect message before
        // anything is yielded.
        var ok = await bus.Ping();
        if (!ok)
        {
            throw new CoreException(Localizer["DISCONNECT".ToLower()]!, CoreError.CONNECT);
        }


        // The root itself is yielded first, with an empty key, ahead of the units the API reports.
        yield return ("", root);
        await foreach (var ixrarenDevice in bus.GetConfiguration(root, token))
        {
            yield return ixrarenDevice;
            // There is a short pause between items, and cancelling the token makes the delay
            // throw, which stops the stream.
            await Task.Delay(10, token);
        }
    }

    protected override async Task<IMessage> PerformAction(RootNode<IProtegeApi> node, IUnit unit, IAction action, CancellationToken token)
    {
        IProtegeApi bus = node.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.DRIVER_ERROR, null);
        // Commands are addressed by three ids: the panel (grandparent), the door or reader
        // (parent) and the unit itself, so a unit lacking either ancestor reports
        // action_not_found.
        var doorExReader = unit.GetParent(node);
        IUnit? panel = null;
        if (doorExReader != null)
        {
            panel = doorExReader.GetParent(node);
            if (panel == null)
            {
                return await Task.FromResult(node.CreateSysInfoEvent(Localizer, Localizer["action_not_found"]));
            }
        }
        else
        {
            return await Task.FromResult(node.CreateSysInfoEvent(Localizer, Localizer["action_not_found"]));
        }

        // Action ids must have the form TYPE_NUMBER: "OUTPUT_4" gives type OUTPUT and target 4,
        // while "DOOR_X" or "DOOR_1_2" report action_not_found.
        string[] codeParts = action.Id.Split('_');
        if (codeParts.Length != 2)
        {
            return await Task.FromResult(node.CreateSysInfoEvent(Localizer, Localizer["action_not_found"]));
        }

        bool isActionDone = false;

        if (int.TryParse(codeParts[1], out int actionTarget))
        {
            switch (codeParts[0])
            {
                case "DOOR":
                    // If the id_device setting is missing at any of the three levels, that level
                    // falls back to 999.
                    isActionDone = await bus.SendCommand(panel.Settings.Get<int>("id_device", 999), doorExReader.Settings.Get<int>("id_device", 999),
                              (long)ProtegeCommand.OPEN_REQUEST, unit.Settings.Get<int>("id_device", 999), actionTarget, token);
                    break;
                case "AREA":
                    isActionDone = await bus.SendCommand(panel.Settings.Get<int>("id_device", 999), doorExReader.Settings.Get<int>("id_device", 999),
                        (long)ProtegeCommand.SET_STATE, unit.Settings.Get<int>("id_device", 999), actionTarget, token);
                    break;
                case "OUTPUT":
                    isActionDone = await bus.SendCommand(panel.Settings.Get<int>("id_device", 999), doorExReader.Settings.Get<int>("id_device", 999),
                        (long)ProtegeCommand.OUTPUT_TIMED, unit.Settings.Get<int>("id_device", 999), actionTarget, token);
                    break;
                case "INPUT":
                    isActionDone = await bus.SendCommand(panel.Settings.Get<int>("id_device", 999), doorExReader.Settings.Get<int>("id_device", 999),
                        (long)ProtegeCommand.INPUT_BYPASS, unit.Settings.Get<int>("id_device", 999), actionTarget, token);
                    break;
            }
        }
        else
        {
            return await Task.FromResult(node.CreateSysInfoEvent(Localizer, Localizer["action_not_found"]));
        }

        // An unknown type such as "LIGHT_2" matches no case and leaves the flag false, so it
        // reports action_error rather than action_not_found.
        if (isActionDone)
        {
            return await Task.FromResult(node.CreateSysInfoEvent(Localizer, Localizer["action_done"]));
        }
        return await Task.FromResult(node.CreateSysInfoEvent(Localizer, Localizer["action_error"]));
    }

    protected override async ValueTask PostInitialize(RootNode<IProtegeApi> root, CancellationToken token)
    {

        // Initial states are written once, before the connection loop, and only when there is at
        // least one.
        var todoState = root.GetInitialStates(Localizer);
        if (todoState != null && todoState.StatesCollection.Count > 0)
        {
            await root.DataBus.Write(todoState, token);
        }
        do
        {
            // Each pass builds a new API from a fresh scope, which is disposed when the pass ends,
            // so every retry starts from a new instance.
            using var scope = _provider.CreateScope();
            var api = await root.SetupApi(scope.ServiceProvider.GetService<IProtegeApi>()
                 ?? throw new CoreException("Service cannot be initialized", CoreError.DRIVER_ERROR, null));
            try
            {
                var ip = root.Settings.Get<string>("ip_server", "http://10.0.0.0:8030/ProtegeGXSOAPService/service.svc");
                var login = root.Settings.Get<string>("login_protege", "admin");
                string password = root.Settings.Get<string>("password", "<password>");
                // A blank password setting is replaced by password_protege when that one is
                // non-empty; otherwise the blank value is used for login.
                if (string.IsNullOrWhiteSpace(password))
                {
                    var passwordProtege = root.Settings.Get<string>("password_protege", "");
                    if (!string.IsNullOrEmpty(passwordProtege))
                    {
                        password = passwordProtege;
                    }
                }

                await api.Login(ip, login, password, token);

                // SetConnected runs only after a successful ping, and only when it returns true
                // are a CONNECT event and the current states published.
                if (await api.Ping() && root.SetConnected(Localizer))
                {
                    _logger.LogInformation(ProtegeConsts.LogId, "Root CONNECTED");
                    await root.DataBus.Write(root.CreateEvent("CONNECT", Localizer["CONNECT".ToLower()]!), CancellationToken.None);
                    await root.DataBus.Write(root.ListCurrentStates, token);
                }

                // Polling lasts as long as the API yields items. If the stream ends without error,
                // the loop logs in again on a new instance unless the token is cancelled.
                await foreach (var item in api.Poll(root, Localizer, token))
                {
                    // A DeviceStatus updates node states, an event report array becomes events,
                    // and any other item is skipped.
                    IIxrarenModel? events = item switch
                    {
                        DeviceStatus status => root.SetStates(Localizer, status),
                        ArrayOfEventReportData responses => root.GetEvents(responses, Localizer),
                        _ => null,
                    };
                    if (events != null)
                    {
                        // Each active state is also sent as its own event on the node it names,
                        // before the state model itself is written. States whose uid matches no
                        // node are skipped.
                        if (events is IStates stateModel)
                        {
                            foreach (var ev in stateModel.StatesCollection.Where(ev => ev.IsActive))
                            {
                                var node = root.GetNode(ev.Uid);
                                if (node != null)
                                {
                                    var stateEvent = node.CreateEvent(ev.State, Localizer[ev.State.ToLower()]!);
                                    await root.DataBus.Write(stateEvent, token);
                                }
                            }
                        }


                        await root.DataBus.Write(events, token);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in login or in polling, marks the root disconnected and
                // waits 100 ms before retrying. If the token is cancelled, the delay throws and
                // ends the loop.
                _logger.LogError(ProtegeConsts.LogId, "PostInitialize error: " + ex.Message);
                await root.SetDisconnected(root, Localizer);
                await Task.Delay(100, token);
            }
        } while (!token.IsCancellationRequested);
    }
    /// <summary>
    /// Only changes to ip_server, login_protege or password restart the connection, so a change to
    /// password_protege alone leaves the running loop as it is.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IProtegeApi> root, IUnit node, ISettings settings, IDictionary<string, (object?, object?)> changes, CancellationToken token)
    {
        if (changes.Any(x => x.Key == "ip_server") || changes.Any(x => x.Key == "login_protege") || changes.Any(x => x.Key == "password"))
        {
            root.CancelTask();
            root.DeviceLogic?.Dispose();
            // The loop is started again with the root's token source after the previous task is
            // cancelled and its API disposed. The returned task is not awaited, so this method
            // completes at once.
            PostInitialize(root, root.TokenSource.Token);
        }
        return Task.CompletedTask;
    }
}
