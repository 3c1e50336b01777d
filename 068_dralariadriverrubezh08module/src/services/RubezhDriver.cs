/*
 * Runs one panel per root. PostInitialize loops until the outer token ends. Each pass builds an
 * API from the root's Ethernet settings, checks it with a heartbeat, hands it to the root, and
 * streams events into the data bus while keepAlive polls the state word beside the stream. If
 * either side fails, the API is dropped, the root is marked disconnected and the loop retries
 * after five seconds. The download, the actions, the upload and the settings updates all get the
 * API back from the root, so they only reach the panel while a link stands.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.dto;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Consts = dralaria.driver.rubezh_08.module.consts;

namespace dralaria.driver.rubezh_08.module.services;

/// <summary>
/// The panel's controller: connects over Ethernet with the root's settings, keeps the link by
/// heartbeat, hands the event log and TCO states to the units, downloads the configuration and
/// sends commands.
/// </summary>
internal class RubezhDriver : Driver<IRubezhApi>
{
    private readonly IRubezhApiFactory _apiFactory;
    private readonly IOptions<RubezhOptions> _options;
    private readonly IRubezhRepository _repository;
    /// <summary>
    /// Keyed by root uid and rewritten on every connection attempt in PostInitialize.
    /// UpdateSettings reads it to tell whether a root's new settings change its link.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConnectionSettings<EthernetSettings>> _connections = new();

    public override string Brand => Consts.Driver.BRAND;
    public override string Model => Consts.Driver.MODEL;
    public override string Version => Consts.Driver.VERSION;
    public override string AsmName => Consts.Driver.ASM;
    public override string ServiceOwner => "AX_RUBEZH_08_ROOT";

    public RubezhDriver(ILogger<RubezhDriver> logger, IStringLocalizer<RubezhDriver> localizer, IMediator mediator,
        IRubezhApiFactory apiFactory, IOptions<RubezhOptions> options, IRubezhRepository repository) : base(logger, mediator, localizer)
    {
        _repository = repository;
        _apiFactory = apiFactory;
        _options = options;
    }

    protected override async ValueTask PostInitialize(RootNode<IRubezhApi> root, CancellationToken token)
    {
        // Initial states are set and the database is migrated once, before the first connection
        // attempt; the retries below repeat neither step.
        await root.SetInitStates(root.DataBus, Localizer, token);
        await _repository.Migrate(token);
        while (!token.IsCancellationRequested)
        {
            // Each attempt gets a fresh linked source. keepAlive cancels it to stop this attempt's
            // event read without touching the outer token, and it is disposed when the attempt
            // ends.
            using var link = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                // Recorded before connecting, so even a failed attempt leaves the settings that
                // UpdateSettings compares against.
                var settings = _connections[root.Uid] = connection(root);
                var api = await _apiFactory.GetRubezhApi(settings, link.Token);
                var heartbeat = await api.Heartbeat(link.Token);
                if (!heartbeat.Success)
                {
                    // The API was never handed to the root, so it is disposed here before the
                    // failure goes to the retry path.
                    api.Dispose();
                    throw new CoreException(heartbeat.Error, CoreError.INTERNAL_DRIVER_ERROR);
                }

                // Handed to the root before events start, so actions and downloads that call
                // root.GetApi can use it.
                await root.SetupApi(api);

                await root.SetState(root.DataBus, Consts.States.CONNECTED, Localizer, token);
                var events = await _apiFactory.GetEventApi(root, api, link.Token);
                // Started without awaiting, so it runs beside the event read. When the state word
                // fails it cancels link, which makes the event stream throw
                // OperationCanceledException into the general catch below.
                var watch = keepAlive(api, link);
                await foreach (var @event in events!.GetEvents(link.Token))
                    await publish(root, @event, token);
                // Awaiting watch keeps the attempt open until keepAlive ends and passes its
                // exception into the catch below.
                await watch;
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                break;
            }
            catch (Exception e)
            {
                Logger.LogError(Consts.Driver.LogId, "[{0}] Connection error: {1}", nameof(RubezhDriver), e.Message);
                // Without a link the download and the actions fail at once instead of waiting on the panel.
                await root.SetupApi(null!);
                await root.SetState(root.DataBus, Consts.States.DISCONNECTED, Localizer, token);
                // The pause before the retry honours the outer token, so shutdown ends the wait at
                // once.
                await Task.Delay(TimeSpan.FromSeconds(5), token);
            }
        }
    }

    /// <summary>
    /// The panel's link as the root's settings give it.
    /// </summary>
    private static ConnectionSettings<EthernetSettings> connection(RootNode<IRubezhApi> root) =>
        new(root.GetSerialNumber(), new EthernetSettings(root.GetProtocol(), root.GetIpAddress(), root.GetIpPort()));

    /// <summary>
    /// Ends the link's reading once the panel stops answering its state word.
    /// </summary>
    private async Task keepAlive(IRubezhApi api, CancellationTokenSource link)
    {
        while (!link.IsCancellationRequested)
        {
            // The first state-word check comes one full interval after connecting; the Heartbeat
            // call in PostInitialize covers the start.
            await Task.Delay(_options.Value.HeartbeatInterval, link.Token).ConfigureAwait(false);
            if ((await api.GetStateWord(link.Token)).Success) continue;
            Logger.LogWarning(Consts.Driver.LogId, "[{0}] Heartbeat failed", nameof(RubezhDriver));
            // Cancelling link stops the event read in PostInitialize, and the throw then makes the
            // awaited watch fail as well.
            await link.CancelAsync();
            throw new CoreException("Heartbeat failed", CoreError.INTERNAL_DRIVER_ERROR);
        }
    }

    /// <summary>
    /// A state goes to the units it names, an event to the first of them (the root when none).
    /// </summary>
    private async Task publish(RootNode<IRubezhApi> root, Event @event, CancellationToken token)
    {
        // A unit matches when its internal type is one the event lists and its settings agree with
        // the event's compare settings. For example, an event built with serial and rubezh_id
        // matches only the TCO whose tco_common_settings carry those two values.
        var units = root.GetNodes()
            .Where(x => @event.InternalTypes.Contains(x.InternalType) && @event.CompareSettings.AreEquals(x.Settings))
            .ToList();
        // A state with no matching unit is dropped, whereas an event always lands somewhere.
        if (@event.Type == api.models.EventType.State)
        {
            foreach (var unit in units)
                await unit.SetState(root.DataBus, @event.Id, Localizer, token);
            return;
        }

        var target = units.FirstOrDefault() ?? root;
        await root.DataBus.Write(target.CreateLocalizedEvent(@event.Id, Localizer, @event.Description, @event.Timestamp,
            @event.EventSettings), token);
    }

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IRubezhApi> root,
        IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        var api = await root.GetApi(token);
        var grubber = await _apiFactory.GetGrubberApi(root, api, token);
        // The root comes first, with the control unit's settings the panel gives.
        var rootConfig = await grubber!.GetRootConfig(token);
        // The root is sent under parent "", with settings taken from the panel's answer rather
        // than from the stored root.
        yield return ("", new IxrarenUnit(root.Uid, root.InternalType, root.Name, root.Type,
            new IxrarenSettings<object>(rootConfig.Result.Settings)));
        await foreach (var result in grubber.GetAll(unit, token))
        {
            // A failed read ends the whole download with an exception; units already yielded stay
            // yielded.
            if (!result.Success) throw new CoreException(result.Error, CoreError.INTERNAL_DRIVER_ERROR);
            yield return (result.Result.Parent.Uid, result.Result.Unit);
        }
    }

    protected override async Task<IMessage> PerformAction(RootNode<IRubezhApi> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        var commands = await _apiFactory.GetCommandApi(await root.GetApi(token), token);
        // The lookup runs for every action so that code is in scope for the last two arms; the
        // time actions never use it.
        var known = action.Id.TryGetCommandCode(out var code);
        // The arms are tried in order. The three time actions come first. An unknown code then
        // gives a failed result without contacting the panel. A TCO unit gets the TCO command with
        // its id, and every other unit gets a BCP command.
        var result = action.Id switch
        {
            Consts.Reacts.GET_TIME => await commands!.GetTime(token),
            Consts.Reacts.SET_TIME => await commands!.SetTime(action.Settings, token),
            Consts.Reacts.SYNC_TIME => await commands!.SyncTime(action.Settings, token),
            _ when !known => new ApiResult<string>(false, "", Localizer[Consts.Localizations.UNKNOWN_COMMAND]),
            _ when unit is ITcoUnit tco => await commands!.SendTcoCommand(tco.GetTcoId(), code, token),
            _ => await commands!.SendBcpCommand(code, token)
        };

        // Both outcomes become an event on the unit: SYS_INFO with the panel's result, or ERROR
        // with its error text.
        var text = result.Success
            ? string.Format(Localizer[Consts.Localizations.FMT_COMMAND_EXECUTED], action.Id, result.Result)
            : string.Format(Localizer[Consts.Localizations.FMT_COMMAND_FAILED], action.Id, result.Error);
        return unit.CreateLocalizedEvent(result.Success ? Consts.Events.SYS_INFO : Consts.Events.ERROR, Localizer, text);
    }

    /// <summary>
    /// Writes the control unit's settings, then every SU's and every TCO's, to the panel.
    /// </summary>
    protected override async IAsyncEnumerable<ConfigProgress> UploadConfiguration(RootNode<IRubezhApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        var config = await _apiFactory.GetConfigApi(root, await root.GetApi(token), token);
        // Only SU and TCO nodes are written; other nodes add no step to the progress.
        var units = root.GetNodes().Where(x => x is ISuUnit or ITcoUnit).ToList();
        var results = new List<SetupConfigResult>();
        // All control-unit settings are written before the first progress report.
        await foreach (var result in config!.SetupBcpSettings(token)) results.Add(result);
        // The control unit counts as one step. With three units, total is 4 and progress reads 25,
        // 50, 75 and 100.
        var total = units.Count + 1;
        // The control-unit step reports the error of the first failed write among its results.
        yield return new ConfigProgress(100f / total, root.Name, results.FirstOrDefault(x => !x.ApiResult.Success).ApiResult.Error);
        for (var i = 0; i < units.Count; i++)
        {
            // Each unit is written according to its kind. A failure only shows in that unit's
            // progress line, and the upload goes on with the next unit.
            var result = units[i] is ITcoUnit tco ? await config.SetupTcoSettings(tco, token) : await config.SetupSuSettings((ISuUnit)units[i], token);
            yield return new ConfigProgress((i + 2) * 100f / total, units[i].Name, result.ApiResult.Success ? null : result.ApiResult.Error);
        }
    }

    /// <summary>
    /// A TCO's or SU's settings are written to the panel; the root's reconnect it when they change its link, as
    /// unchanged values given again keep the link that stands for the writes that follow.
    /// </summary>
    protected override async Task UpdateSettings(RootNode<IRubezhApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        // No changed values means nothing to write and no reconnect.
        if (changes.Count == 0) return;
        if (node == root)
        {
            // If the link is the same as at the last connection attempt, the root's other settings
            // change nothing on the panel, so nothing happens.
            if (_connections.GetValueOrDefault(root.Uid) == connection(root)) return;
            // The running connection loop is cancelled and a new one is started without awaiting
            // it, which reconnects with the new settings.
            root.CancelTask();
            _ = PostInitialize(root, root.Token);
            return;
        }

        var config = await _apiFactory.GetConfigApi(root, await root.GetApi(token), token);
        // Nodes that are neither TCO nor SU succeed without contacting the panel.
        var result = node switch
        {
            ITcoUnit tco => await config!.SetupTcoSettings(tco, token),
            ISuUnit su => await config!.SetupSuSettings(su, token),
            _ => new SetupConfigResult(node, new ApiResult(true))
        };
        // A failed write reaches the caller as an exception.
        if (!result.ApiResult.Success) throw new CoreException(result.ApiResult.Error, CoreError.INTERNAL_DRIVER_ERROR);
    }
}
