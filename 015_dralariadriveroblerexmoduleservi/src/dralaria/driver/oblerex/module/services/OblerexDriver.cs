/*
 * Runs the supervisor driver. A reconnect loop in PostInitialize builds a SprvsrPlusApi, stores it
 * on the root, and feeds its event stream into handle. handle routes each message to the unit
 * whose type and addresses match it. DownloadConfiguration and PerformAction read the stored API
 * through getApi, so while the loop is between attempts they fail with a connection error. The
 * download walks one level of the tree per call: root to networks, network to panels, panel to
 * layers, layer to devices. createUnits then builds each returned configuration recursively.
 * UpdateSettings restarts the loop only when a connection setting changes.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.interfaces;
using dralaria.driver.oblerex.module.services.api;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.driver.oblerex.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using EventType = dralaria.driver.oblerex.module.services.api.models.EventType;

namespace dralaria.driver.oblerex.module.services;

/// <summary>
/// Driver of a fire-alarm supervisor: the root logs in over HTTP and reads events from the
/// supervisor's web socket while polling its devices; below it stand networks, panels, layers and
/// devices.
/// </summary>
internal class OblerexDriver(
    ILogger<OblerexDriver> logger,
    IMediator mediator,
    IStringLocalizer<OblerexDriver> localizer,
    IOblerexApiFactory apiFactory,
    IOptions<OblerexOptions> options) : Driver<ISprvsrPlusApi>(logger, mediator, localizer)
{
    public override string Brand => DriverConsts.BRAND;

    public override string Model => DriverConsts.MODEL;

    public override string Version => DriverConsts.VERSION;

    public override string AsmName => DriverConsts.ASM;

    public override string ServiceOwner => DriverConsts.ROOT;

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<ISprvsrPlusApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        // The root is always yielded first, with an empty parent, whatever unit the download
        // started from.
        yield return ("", root);

        // getApi throws CONNECTION_FAILED when the root holds no API, for example between two
        // connection attempts.
        var grubber = apiFactory.GetGrubberApi(getApi(root));
        // The partial flag defaults to false. It is passed to the network, panel and layer reads,
        // but not to the device read.
        var partial = root.Settings.Get(Params.PARTIAL_DOWNLOAD_CONFIGURATION, false);
        // Each level supplies the addresses the level below needs. A layer passes its network
        // address, its PANEL_ADDRESS setting (default 0) and its own address. Devices and any
        // other type throw NotSupported.
        var configs = unit.InternalType switch
        {
            DriverConsts.ROOT => grubber.GetNetworks(partial, token),
            DriverConsts.NETWORK => grubber.GetPanels(unit.GetAddress(), partial, token),
            DriverConsts.PANEL => grubber.GetLayers(unit.GetNetworkAddress(), unit.GetAddress(), partial, token),
            DriverConsts.LAYER => grubber.GetDevices(unit.GetNetworkAddress(), unit.Settings.Get(Params.PANEL_ADDRESS, 0),
                unit.GetAddress(), token),
            _ => throw new CoreException($"{unit.InternalType} has nothing to download", CoreError.NotSupported)
        };

        await foreach (var config in configs)
        {
            // One failed page aborts the whole download, and units already yielded stay yielded.
            if (!config.Success)
                throw new CoreException(config.Error!, CoreError.DriverCommunicationError);

            // parent.Uid is the unit each created child hangs under, so deeper children point at
            // their own newly created parent, not at the unit being downloaded.
            await foreach (var (parent, child) in createUnits(root, new ConfigIn(unit, config.Data)))
                yield return (parent.Uid, child);
        }
    }

    protected override async Task<IMessage> PerformAction(RootNode<ISprvsrPlusApi> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        var api = getApi(root);
        var commands = apiFactory.GetCommandApi(api);
        // An analogue value request is answered with the read value as a sys-info event instead of
        // the generic executed message. It still needs IS_SEND_ANALOGUE_VALUE_REQUEST set on the
        // unit.
        if (unit is IDevice device && action.Id == "ANALOGUE_VALUE_REQUEST")
        {
            ensureTaken(unit, Params.IS_SEND_ANALOGUE_VALUE_REQUEST);
            var value = await api.GetAnalogueValueRequest(new DeviceRequestData(device.GetId()), token);
            return value.Success
                ? unit.CreateSysInfoEvent(Localizer, Localizer["analogue_value", value.Data.Value])
                : unit.CreateErrorEvent(Localizer, value.Error!);
        }

        (string? Flag, Func<ValueTask<ApiResult>> Send) command = (unit, action.Id) switch
        {
            (IDevice d, "OUTPUT_ACTIVATION") => (Params.IS_SEND_OUTPUT_ACTIVATION, () => commands.OutputActivation(d, token)),
            (IDevice d, "OUTPUT_PASSIVATION") => (Params.IS_SEND_OUTPUT_PASSIVATION, () => commands.OutputPassivation(d, token)),
            (IDevice d, "FOCUS") => (null, async () =>
                await api.Focus(new DeviceRequestData(d.GetId(), root.Settings.Get(Params.DISPLAY_ID, 0)), token)),
            (IPanel p, "RESET") => (Params.IS_SEND_RESET, () => commands.Reset(p, token)),
            (IPanel p, "SILENCE_BUZZER") => (Params.IS_SEND_SILENCE_BUZZER, () => commands.SilenceBuzzer(p, token)),
            (IPanel p, "SEND_ALARM") => (Params.IS_SEND_ALARM, () => commands.SendAlarm(p, token)),
            (IPanel p, "SILENCE_ALARM") => (Params.IS_SEND_SILENCE_ALARM, () => commands.SilenceAlarm(p, token)),
            (IPanel p, "SEND_EVACUATION") => (Params.IS_SEND_EVACUATION, () => commands.SendEvacuation(p, token)),
            _ => throw new CoreException($"{unit.InternalType} does not perform {action.Id}", CoreError.NotSupported)
        };
        // Each action is paired with the unit setting that must allow it. FOCUS has no flag and is
        // always sent, with the display taken from the root's DISPLAY_ID (default 0). An unmatched
        // unit and action pair, such as RESET on a device, has already thrown NotSupported. The
        // flag check runs before Send, so a refused command never reaches the supervisor.
        if (command.Flag is not null)
            ensureTaken(unit, command.Flag);

        // A failed call comes back as an error event on the unit rather than an exception, unlike
        // an unsupported or refused command.
        var result = await command.Send();
        return result.Success
            ? unit.CreateSysInfoEvent(Localizer, Localizer["cmnd_executed"])
            : unit.CreateErrorEvent(Localizer, result.Error!);
    }

    /// <summary>
    /// Connects, then hands the events and polled states on until the connection drops; a failure
    /// is reported once while it repeats, and the next try follows 3 s later. A newer loop (after
    /// a download or a settings change) cancels this one and owns the root from then on.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<ISprvsrPlusApi> root, CancellationToken token)
    {
        // Holds the last reported message so that a repeating failure reaches the bus only once.
        // It is cleared after each successful connect, so the same error is reported again after a
        // recovery.
        var lastError = "";
        while (!token.IsCancellationRequested)
        {
            try
            {
                // The stored API is cleared before a new one is built, so getApi fails fast during
                // the attempt instead of handing out the previous connection's API.
                await root.SetupApi(null!);
                var api = new SprvsrPlusApi(Logger, options);
                var connection = await api.Connect(root.GetConnectionSettings(), token);
                if (!connection.Success)
                {
                    // The new API is disposed here because it was never stored on the root.
                    api.Dispose();
                    throw new CoreException(connection.Error!, CoreError.CONNECTION_FAILED);
                }

                await root.SetupApi(api);

                lastError = "";
                await write(root, root.SetState("CONNECTED", Localizer), token);
                // Control stays here as long as the event stream runs. When the stream ends
                // without an error, the root still goes to DISCONNECTED and a new attempt follows.
                await foreach (var e in apiFactory.GetEventApi(api, connection.Data!).GetEvents(root, token))
                    await handle(root, e, token);
            }
            catch (Exception e)
            {
                // Cancellation ends the loop without any report, so a restart from UpdateSettings
                // leaves no error event behind.
                if (token.IsCancellationRequested)
                    return;
                Logger.LogError(DriverConsts.LogId, e, "{0} {1}: connection failed", Brand, Model);
                // For example, two timeouts with the same message produce one error event, while a
                // different message is reported at once.
                if (e.Message != lastError)
                    await root.DataBus.Write(root.CreateErrorEvent(Localizer, e.Message), token);
                lastError = e.Message;
            }

            // write publishes only on a change, so repeated failures do not repeat the
            // DISCONNECTED state.
            await write(root, root.SetState("DISCONNECTED", Localizer), token);
            // A cancel during this pause ends the method with the cancellation exception from
            // Task.Delay, not through the loop test.
            await Task.Delay(3000, token);
        }
    }

    protected override Task UpdateSettings(RootNode<ISprvsrPlusApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        // Only the connection's own settings restart it.
        if (node == root && changes.Keys.Any(k => k is Params.IP_ADDRESS or Params.PORT or Params.USERNAME
                or Params.PASSWORD or Params.SECURE_CONNECTION))
        {
            // The running loop is cancelled before a new one starts on the root's token source.
            // The new loop is not awaited, so this method returns at once.
            root.CancelTask();
            _ = PostInitialize(root, root.TokenSource.Token);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// A state goes to the unit it names and is written only when it changes the unit; an event is
    /// written as it comes. Messages of units not in the tree are dropped.
    /// </summary>
    private async ValueTask handle(RootNode<ISprvsrPlusApi> root, Event e, CancellationToken token)
    {
        // A unit matches when its internal type equals the event's and every address the event
        // carries equals the unit's setting.
        if (root.GetNode(u => u.IsSourceOf(e)) is not { } unit)
        {
            Logger.LogDebug(DriverConsts.LogId, "{0} of a unit not in the tree: {1}", e.Id, e.Settings);
            return;
        }

        // States go through SetState, so the other states of the same group are cleared together.
        // Event text is looked up by the lower-cased id.
        if (e.Type == EventType.State)
            await write(root, unit.SetState(e.Id, Localizer, e.Timestamp), token);
        else
            await root.DataBus.Write(unit.CreateEvent(e.Id, Localizer[e.Id.ToLower()], e.Description, e.Timestamp), token);
    }

    private static async ValueTask write(RootNode<ISprvsrPlusApi> root, StateUpdate update, CancellationToken token)
    {
        // Changed is false when the states already were as requested, and then nothing is written.
        // When something changed, the states go out before the event.
        if (!update.Changed)
            return;
        await root.DataBus.Write(update.States, token);
        await root.DataBus.Write(update.Event, token);
    }

    /// <summary>
    /// The configuration's unit first, then the units below it, each under its parent.
    /// </summary>
    private async IAsyncEnumerable<ConfigOut> createUnits(IUnit root, ConfigIn config)
    {
        // A null from ConstructUnit stops the whole download with InitializeUnitFailed. The walk
        // is depth first: a network's first panel and all of that panel's layers come before the
        // next panel.
        var child = await ConstructUnit(config.Parent.Uid, config.Config.InternalType, config.Config.Name,
            config.Config.Settings, root) ?? throw new CoreException("Unit is not created", CoreError.InitializeUnitFailed);
        yield return new ConfigOut(config.Parent, child);
        foreach (var next in config.Config.Children)
            await foreach (var created in createUnits(root, new ConfigIn(child, next)))
                yield return created;
    }

    private static void ensureTaken(IUnit unit, string flag)
    {
        // The flag defaults to false, so a unit without the setting refuses the command.
        if (!unit.Settings.Get(flag, false))
            throw new CoreException($"{unit.Name} does not take this command ({flag})", CoreError.NotSupported);
    }

    private static ISprvsrPlusApi getApi(RootNode<ISprvsrPlusApi> root)
        => root.DeviceLogic ?? throw new CoreException("Not connected", CoreError.CONNECTION_FAILED);
}
