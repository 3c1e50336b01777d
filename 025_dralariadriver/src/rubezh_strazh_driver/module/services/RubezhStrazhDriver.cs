using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_strazh_driver.module.api.extensions;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.consts;
using dralaria.driver.rubezh_strazh_driver.module.extensions;
using dralaria.driver.rubezh_strazh_driver.module.mapper;
using dralaria.driver.rubezh_strazh_driver.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.services;

/// <summary>
/// Driver of the controller reached over its REST API. One work loop a root logs in, replays the
/// events the controller stored since the marks kept in the repository, then follows the live
/// event stream while it polls the devices and access points for their states; after a failure the
/// tree goes offline and the loop logs in again.
/// </summary>
public class RubezhStrazhDriver(
    ILogger<RubezhStrazhDriver> logger,
    IMediator mediator,
    IStringLocalizer<RubezhStrazhDriver> localizer,
    IRubezhStrazhApiFactory apiFactory,
    IRepository repository,
    IServiceProvider provider) : Driver<IRubezhStrazhApi>(logger, mediator, localizer)
{
    /// <summary>
    /// The modes an access point can be set to; each is also one of its actions.
    /// </summary>
    private static readonly string[] AccessPointModes =
        [Constants.ST_NORMAL, Constants.ST_BLOCKED, Constants.ST_GUARDED, Constants.ST_BLOCKED_A, Constants.ST_BLOCKED_B, Constants.ST_UNBLOCKED];

    public override string Brand => Constants.BRAND;

    public override string Model => Constants.MODEL;

    public override string Version => Constants.VERSION;

    public override string AsmName => Constants.ASSEMBLY;

    public override string ServiceOwner => Constants.OBJ_STRAZH;

    protected override async ValueTask PostInitialize(RootNode<IRubezhStrazhApi> root, CancellationToken token)
    {
        var api = await root.SetupApi(apiFactory.CreateApi());
        string? lastError = null;
        try
        {
            foreach (var states in root.GetInitialStates(Localizer))
                await root.DataBus.Write(states, token);

            while (!token.IsCancellationRequested)
            {
                try
                {
                    var info = root.GetConnectionInfo();
                    await api.Connect(info.Host, info.Login, info.Password, token);
                    lastError = null;
                    var before = root.SnapshotActive();
                    if (root.SetConnected(Localizer))
                        await root.WriteChangedStatesAsync(before, root.DataBus, token);
                    await root.DataBus.Write(root.CreateEvent(Constants.EVT_CONNECTED, eventName(Constants.EVT_CONNECTED), string.Empty, DateTime.Now), token);
                    await api.LoadUserDefinedNotificationAsync(token);
                    await work(root, api, token);
                }
                catch (Exception ex) when (!token.IsCancellationRequested)
                {
                    // The same failure repeated at each attempt is reported once.
                    Logger.LogError(Constants.LogID, ex, "{Uid}: {Error}", root.Uid, ex.Message);
                    api.Disconnect();
                    await root.SetTreeOfflineAsync(Localizer, token);
                    if (lastError != ex.Message)
                    {
                        lastError = ex.Message;
                        await root.DataBus.Write(root.CreateEvent(Constants.EVT_DISCONNECTED, eventName(Constants.EVT_DISCONNECTED), ex.Message, DateTime.Now), token);
                    }
                    await Task.Delay(TimeSpan.FromSeconds(Constants.POLLING_DELAY), token);
                }
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
        }
    }

    /// <summary>
    /// The events stored since the marks come first; then the live events and the state polling run
    /// together until either ends, and its failure is the loop's.
    /// </summary>
    private async Task work(RootNode<IRubezhStrazhApi> root, IRubezhStrazhApi api, CancellationToken token)
    {
        var mark = await repository.GetLastTimestamp(root.Uid, token);
        var now = DateTime.UtcNow.ToTimestamp();
        mark.AccessTimestamp = await replay(root, api.GetMissedAccessEventsAsync(mark.AccessTimestamp, now, token), mark.AccessTimestamp, now, token);
        mark.NoticeTimestamp = await replay(root, api.GetMissedNotificationEventsAsync(mark.NoticeTimestamp, now, token), mark.NoticeTimestamp, now, token);
        await repository.UpdateTimestampAsync(mark, token);

        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var tasks = new[] { follow(root, api, mark, cts.Token), poll(root, api, cts.Token) };
        var first = await Task.WhenAny(tasks);
        cts.Cancel();
        await Task.WhenAny(Task.WhenAll(tasks));
        await first;
    }

    /// <summary>
    /// Processes stored events and returns the new mark, which never passes the end of the range.
    /// </summary>
    private async Task<long> replay<T>(RootNode<IRubezhStrazhApi> root, IAsyncEnumerable<T> events, long mark, long until, CancellationToken token)
        where T : IRubezhEvent
    {
        await foreach (var ev in events)
        {
            await process(root, ev, false, token);
            mark = Math.Min(until, ev.Timestamp);
        }
        return mark;
    }

    /// <summary>
    /// The first live event of each kind first fetches the stored ones up to it, which closes the gap
    /// between the replay and the stream's start. The marks are saved after each event.
    /// </summary>
    private async Task follow(RootNode<IRubezhStrazhApi> root, IRubezhStrazhApi api, RubezhStrazhDriverLogTimestamp mark, CancellationToken token)
    {
        bool needAccess = true, needNotice = true;
        await foreach (var ev in api.StreamEventsAsync(token))
        {
            var received = DateTime.UtcNow.ToTimestamp();
            switch (ev)
            {
                case AuditEvent { ObjectType: "notification_events/user_defined_notifications" }:
                    await api.LoadUserDefinedNotificationAsync(token);
                    continue;
                case AccessEvent access:
                    if (needAccess)
                        mark.AccessTimestamp = await replay(root, api.GetMissedAccessEventsAsync(mark.AccessTimestamp, access.Timestamp, token), mark.AccessTimestamp, access.Timestamp, token);
                    needAccess = false;
                    await process(root, access, true, token);
                    mark.AccessTimestamp = Math.Min(received, access.Timestamp);
                    break;
                case NotificationEvent notice:
                    if (needNotice)
                        mark.NoticeTimestamp = await replay(root, api.GetMissedNotificationEventsAsync(mark.NoticeTimestamp, notice.Timestamp, token), mark.NoticeTimestamp, notice.Timestamp, token);
                    needNotice = false;
                    await process(root, notice, true, token);
                    mark.NoticeTimestamp = Math.Min(received, notice.Timestamp);
                    break;
                default:
                    continue;
            }
            await repository.UpdateTimestampAsync(mark, token);
        }
    }

    private async Task poll(RootNode<IRubezhStrazhApi> root, IRubezhStrazhApi api, CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            await api.CheckAndExtendedSessionAsync(token);
            foreach (var device in await api.GetDeviceAsync(token))
                if (find(root, Constants.OBJ_DEVICE, device.Uuid) is { } unit)
                    await unit.UpdateDeviceState(root, device, root.DataBus, Localizer, token);
            foreach (var point in await api.GetAccessPointAsync(token))
                if (find(root, Constants.OBJ_AP, point.Uuid) is { } unit)
                    await unit.UpdateAccessPointState(point.State, root.DataBus, Localizer, token);
            await Task.Delay(TimeSpan.FromSeconds(Constants.POLLING_DELAY), token);
        }
    }

    /// <summary>
    /// An access event goes to its access point and is dropped when that point is not in the tree;
    /// a notification goes to the unit its source names, or to the root, and an alert or warning
    /// also sets that state on it.
    /// </summary>
    private async Task process(RootNode<IRubezhStrazhApi> root, IRubezhEvent ev, bool isLive, CancellationToken token)
    {
        var uuid = ev.GetUuid().NormalizeGuidLike();
        var unit = string.IsNullOrEmpty(uuid) ? null
            : root.GetNode(n => n.Uid != root.Uid && n.Settings.Get(Constants.PRM_UUID, string.Empty).NormalizeGuidLike() == uuid);
        if (ev is AccessEvent access)
        {
            if (unit is null)
                return;
            var resolved = await findPerson(access.UserUuid, token) is not null;
            await root.DataBus.Write(ev.ToInternalEvent(unit, Localizer, isLive, resolved), token);
            return;
        }

        unit ??= root;
        await root.DataBus.Write(ev.ToInternalEvent(unit, Localizer, isLive), token);
        if (ev is NotificationEvent { Type: Constants.ST_ALERT or Constants.ST_WARN } notice)
            await setAlarm(root, unit, notice.Type, true, token);
    }

    /// <summary>
    /// The person of the access manager that a controller user uuid names, or null.
    /// </summary>
    private async Task<Person?> findPerson(string? uid, CancellationToken token) =>
        string.IsNullOrWhiteSpace(uid) || provider.GetService<IDataProvider<Person>>() is not { } people
            ? null
            : await people.Get(uid.NormalizeGuidLike(), token);

    private static IUnit? find(RootNode<IRubezhStrazhApi> root, string internalType, string uuid) =>
        root.GetNode(n => n.InternalType == internalType && n.Settings.Get(Constants.PRM_UUID, string.Empty).NormalizeGuidLike() == uuid.NormalizeGuidLike());

    /// <summary>
    /// Sets or clears ALERT or WARN on a unit; false when it already was so.
    /// </summary>
    private async Task<bool> setAlarm(RootNode<IRubezhStrazhApi> root, IUnit unit, string state, bool active, CancellationToken token)
    {
        if (unit.ListCurrentStates.StatesCollection.Any(s => s.State == state && s.IsActive) == active)
            return false;
        var before = unit.SnapshotActive();
        unit.ListCurrentStates.Update(unit.CreateUnitState(state, Localizer[Constants.StateKey(state)], active));
        await unit.WriteChangedStatesAsync(before, root.DataBus, token);
        return true;
    }

    private string eventName(string id) => Localizer[Constants.EvtKey(id)];

    /// <summary>
    /// The session of the running loop serves the download; while it has none, the download logs in
    /// with one of its own.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IRubezhStrazhApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        using var own = root.DeviceLogic is { IsConnected: true } ? null : apiFactory.CreateApi();
        var api = own ?? root.DeviceLogic!;
        if (own is not null)
        {
            var info = root.GetConnectionInfo();
            await own.Connect(info.Host, info.Login, info.Password, token);
        }

        var units = (await api.GetDeviceAsync(token)).ToInternalsUnits()
            .Concat((await api.GetAccessPointAsync(token)).ToInternalsUnits())
            .ToList();
        yield return (string.Empty, root);
        foreach (var item in units)
            yield return (root.Uid, (await ConstructUnit(root.Uid, item.Type, item.Name, item.Properties, root))!);
    }

    protected override async Task<IMessage> PerformAction(RootNode<IRubezhStrazhApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        var api = root.DeviceLogic is { IsConnected: true } connected
            ? connected
            : throw new CoreException(Localizer["ErrorNoConnection"], CoreError.ConditionsNotSatisfied);
        var uuid = unit.Settings.Get(Constants.PRM_UUID, string.Empty);
        switch (action.Id)
        {
            case Constants.ACT_SYNC_TIME:
                await api.SyncTimeAsync(token);
                break;

            // A reset fails when no unit it covers had the state.
            case Constants.ACT_RESET_ALERT or Constants.ACT_RESET_WARN or Constants.ACT_RESET_ALL_ALERTS or Constants.ACT_RESET_ALL_WARNS:
                var state = action.Id is Constants.ACT_RESET_ALERT or Constants.ACT_RESET_ALL_ALERTS ? Constants.ST_ALERT : Constants.ST_WARN;
                var reset = false;
                foreach (var covered in action.Id is Constants.ACT_RESET_ALERT or Constants.ACT_RESET_WARN ? [unit] : unit.GetNodes())
                    reset |= await setAlarm(root, covered, state, false, token);
                if (!reset)
                    throw new CoreException(Localizer[state == Constants.ST_ALERT ? "ErrorNoAlert" : "ErrorNoWarn"], CoreError.NotApplicable);
                break;

            // The pending request is named by the uuid its REQUEST event carried.
            case Constants.ACT_ALLOW or Constants.ACT_DENY:
                check(await api.ConfirmAccessAsync(action.Settings.Get(Constants.PRM_UUID, string.Empty), action.Id == Constants.ACT_ALLOW, token));
                break;

            // Without a known person the software user asks; a positive privilege_level is sent,
            // else full access.
            case Constants.ACT_REQUEST_ACCESS_A or Constants.ACT_REQUEST_ACCESS_B:
                var person = await findPerson(action.Settings.Get(Constants.PRM_USER_ID, string.Empty), token);
                var privilege = action.Settings.Get(Constants.PRM_PRIVILEGE, 0);
                await api.RequestAccessAsync(uuid,
                    person is null ? Constants.SOFTWARE_USER_UUID : RubezhMapper.ExtractGuid(person.AdditionalParams, person.Uid),
                    action.Id == Constants.ACT_REQUEST_ACCESS_B ? "b" : "a",
                    RubezhMapper.PackCardCode(action.Settings.Get(Constants.CARD_NUMBER, string.Empty), action.Settings.Get(Constants.FACILITY_CODE, string.Empty)),
                    privilege > 0 ? privilege : Constants.FULL_ACCESS_PRIVILEGE,
                    token);
                break;

            // The mode the controller then reports is the access point's state.
            case var mode when unit.InternalType == Constants.OBJ_AP && AccessPointModes.Contains(mode):
                check(await api.AccessPointSetStateAsync(uuid, mode, token));
                if ((await api.GetAccessPointAsync(token)).FirstOrDefault(p => p.Uuid == uuid) is { } point)
                    await unit.UpdateAccessPointState(point.State, root.DataBus, Localizer, token);
                break;

            default:
                throw new CoreException($"Action {action.Id} is not supported by {unit.InternalType}", CoreError.NotSupported);
        }

        return unit.CreateEvent(Constants.EVT_SYSTEM_MESSAGE, eventName(Constants.EVT_SYSTEM_MESSAGE),
            string.Format(Localizer["CmdDoneFmt"], Localizer[Constants.ActKey(action.Id)]));
    }

    private static void check(GeneralResponse response)
    {
        if (!response.Success)
            throw new CoreException(response.Message ?? string.Empty, CoreError.ACTION_NOT_PERFORMED);
    }

    /// <summary>
    /// A new address or account of the root starts its work loop again.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IRubezhStrazhApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        if (node == root && changes.Any(c => c.Key is Constants.PRM_HOST or Constants.PRM_LOGIN or Constants.PRM_PASSWORD
                                             && $"{c.Value.oldVal}" != $"{c.Value.newVal}"))
        {
            root.CancelTask();
            _ = PostInitialize(root, root.Token);
        }
        return Task.CompletedTask;
    }
}
