/*
 * Keeps one live connection to the controller and mirrors what it reports onto the unit tree.
 * PostInitialize connects to the root's address and port. It turns connection messages into the
 * root's CONNECTED or DISCONNECTED state and state messages into per-device states, writing each
 * change and its event to the root's data bus. After any failure it retries five seconds later,
 * until cancelled. DownloadConfiguration walks the controller's configuration into units through
 * construct, and PerformAction sends commands over the same API; both read it from
 * root.DeviceLogic and throw CoreException while that is null.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.start7.module.api;
using dralaria.driver.start7.module.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.start7.module.services;

internal class Start7Driver(ILogger<Start7Driver> logger, IStringLocalizer<Start7Driver> stringLocalizer,
    IMediator mediator, IDriverContext context) : Driver<IStart7Api>(logger, mediator, stringLocalizer)
{
    internal const string ASM = "dralaria.driver.start7";
    /// <summary>
    /// Besides naming the service owner, OWNER is the internal type that Start7Factory turns into
    /// the root unit.
    /// </summary>
    internal const string OWNER = "AX_START7_ROOT";
    internal const string BRAND = "Start7";
    internal const string MODEL = "RIFPlus";
    internal const string VERSION = "1.0.0";

    /// <summary>
    /// How long an action waits for the controller to accept or reject its command.
    /// </summary>
    internal static readonly TimeSpan CommandTimeout = TimeSpan.FromSeconds(10);

    public override string Brand => BRAND;
    public override string Model => MODEL;
    public override string Version => VERSION;
    public override string ServiceOwner => OWNER;
    public override string AsmName => ASM;

    protected override async ValueTask PostInitialize(RootNode<IStart7Api> root, CancellationToken token)
    {
        // This lookup runs once, before the retry loop and outside its try, so a missing
        // IStart7Api ends PostInitialize with the exception instead of being retried.
        IStart7Api api = await root.SetupApi(context.GetService<IStart7Api>()
            ?? throw new CoreException("Services are not initialized", CoreError.Internal));

        while (!token.IsCancellationRequested)
        {
            try
            {
                // A missing address throws inside the try, so it is handled like a lost
                // connection: it is logged, DISCONNECTED is set, and the attempt is retried every
                // five seconds.
                string address = root.Settings.Get<string>("address") ?? throw new CoreException("address is not set", CoreError.InvalidArgument);
                // An unset port is passed as 0. Each model is handled as soon as Connect yields
                // it.
                await foreach (object model in api.Connect(address, root.Settings.Get("port", 0), token))
                {
                    switch (model)
                    {
                        // The guard lets this case match only when the root's state actually
                        // changed, so a repeated connection message writes nothing; such a message
                        // then also fails the ApiStates case and is dropped. The message's
                        // contents are not read: any ApiConnectionState counts as connected.
                        case ApiConnectionState when setConnection(root, "CONNECTED"):
                            await root.DataBus.Write(root.CreateEvent("CONNECTED", Localizer["connected"]), token);
                            await root.DataBus.Write(root.ListCurrentStates, token);
                            break;
                        case ApiStates states:
                            foreach (var (deviceAddress, state) in states.States)
                                await setState(root, deviceAddress, state, token);
                            break;
                    }
                }
                // A stream that ends without an error is treated as a failure, so the catch below
                // marks the root disconnected and reconnects.
                throw new IOException("Connection closed");
            }
            catch (Exception) when (token.IsCancellationRequested)
            {
                return;
            }
            catch (Exception e)
            {
                Logger.LogError("Start7 connection error: {0}", e.Message);
                // The event is written only on a change, so an outage spanning six retries gives
                // six log lines but one DISCONNECTED event.
                if (setConnection(root, "DISCONNECTED"))
                {
                    await root.DataBus.Write(root.CreateEvent("DISCONNECTED", Localizer["disconnected"], e.Message));
                    await root.DataBus.Write(root.ListCurrentStates);
                }
                try { await Task.Delay(TimeSpan.FromSeconds(5), token); }
                catch (OperationCanceledException) { return; }
            }
        }
    }

    /// <summary>
    /// Returns Update's result, which callers use to skip writing an unchanged state. The localizer
    /// key is the lower-cased name, "CONNECTED" giving "connected", and every state other than
    /// CONNECTED is raised at Alarm level.
    /// </summary>
    private bool setConnection(IUnit root, string state) =>
        root.ListCurrentStates.Update(root.CreateState(state, Localizer[state.ToLower()], true,
            state == "CONNECTED" ? AlarmLevel.Normal : AlarmLevel.Alarm));

    /// <summary>
    /// Sets the state the controller reports on the unit of that device id; a change is written
    /// with its event.
    /// </summary>
    private async Task setState(RootNode<IStart7Api> root, DeviceAddress address, string state, CancellationToken token)
    {
        // The root itself is excluded. A unit without an "id" setting reads -1 and so never
        // matches a device id other than -1; an address with no matching unit is ignored.
        IUnit? unit = root.GetNode(x => x != root && x.Settings.Get("id", -1) == address.Id);
        if (unit is null) return;
        // Only ALARM and FAULT raise Alarm; any other reported string, known or not, is stored as
        // Normal.
        var level = state is "ALARM" or "FAULT" ? AlarmLevel.Alarm : AlarmLevel.Normal;
        if (!unit.ListCurrentStates.Update(unit.CreateState(state, Localizer[state.ToLower()], true, level))) return;
        await root.DataBus.Write(unit.ListCurrentStates, token);
        await root.DataBus.Write(unit.CreateEvent(state, Localizer[state.ToLower()]), token);
    }

    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IStart7Api> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        IStart7Api api = root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.Internal);
        // The root is yielded first, with an empty parent uid, so it exists before any child names
        // it as parent.
        yield return ("", root);
        await foreach (List<ApiInternalConfiguration> configuration in api.GetConfiguration(token))
            foreach (ApiInternalConfiguration config in configuration)
                await foreach (var child in construct(root, root, config))
                    yield return child;
    }

    /// <summary>
    /// Builds the unit of a configured device and then its children, skipping a device of a type
    /// the driver does not know together with its subtree.
    /// </summary>
    private async IAsyncEnumerable<(string, IUnit)> construct(RootNode<IStart7Api> root, IUnit parent, ApiInternalConfiguration config)
    {
        if (config.InteranlType == "UNDEFINED") yield break;
        DeviceAddress address = config.Address;
        // All address fields are copied into the unit's settings; "id" is what setState later
        // matches reported states against.
        var settings = new Dictionary<string, object>
        {
            ["option"] = address.Option, ["id"] = address.Id, ["level"] = address.Level, ["type"] = address.Type,
            ["num1"] = address.Num1, ["num2"] = address.Num2, ["num3"] = address.Num3, ["ip"] = address.Ip,
        };
        IUnit unit = await ConstructUnit(parent.Uid, config.InteranlType, address.Name, settings, root)
            ?? throw new CoreException($"{config.InteranlType} is not created", CoreError.Internal);
        // Yielding the parent before recursing gives a pre-order walk, so a child's parent uid has
        // always been yielded first.
        yield return (parent.Uid, unit);
        foreach (ApiInternalConfiguration child in config.Children)
            await foreach (var x in construct(root, unit, child))
                yield return x;
    }

    protected override async Task<IMessage> PerformAction(RootNode<IStart7Api> root, IUnit unit, IAction action, CancellationToken token)
    {
        try
        {
            IStart7Api api = root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.Internal);
            if (action.Id == "ALARM_RESET")
            {
                // The alarm reset is only sent; success here means the packet was written, with no
                // reply awaited.
                await api.GetClient().SendAlarmReset(token);
                return unit.CreateSysInfoEvent(Localizer, Localizer["action_done"]);
            }

            // RunContinuationsAsynchronously keeps whatever completes tcs from running the rest of
            // this method on its own thread.
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            await api.SendCommand(unit, action.Id, tcs, token);
            // A true result reports success and false reports failure. If no result arrives within
            // CommandTimeout, WaitAsync throws TimeoutException, which the catch turns into an
            // error event.
            return await tcs.Task.WaitAsync(CommandTimeout, token)
                ? unit.CreateSysInfoEvent(Localizer, Localizer["action_done"])
                : unit.CreateErrorEvent(Localizer, Localizer["action_not_done"]);
        }
        catch (Exception e)
        {
            Logger.LogError("Perform {0} failed: {1}", action.Id, e.Message);
            return unit.CreateErrorEvent(Localizer, $"{Localizer["action_not_done"]}: {e.Message}");
        }
    }

    protected override Task UpdateSettings(RootNode<IStart7Api> root, IUnit node, ISettings settings,
        IDictionary<string, (object, object)> changes, CancellationToken token)
    {
        // Changed settings of the root connect anew to the controller they name.
        if (node == root && changes.Any())
        {
            // The restarted loop is not awaited, so UpdateSettings returns at once while the
            // reconnect runs in the background; changes on any other unit are ignored.
            root.CancelTask();
            _ = PostInitialize(root, root.Token);
        }
        return Task.CompletedTask;
    }
}
