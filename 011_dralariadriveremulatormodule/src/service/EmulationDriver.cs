using System.Runtime.CompilerServices;
using dralaria.driver.emulator.module.api;
using dralaria.driver.emulator.module.consts;
using dralaria.driver.emulator.module.units;
using dralaria.driver.emulator.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.emulator.module.service;

/// <summary>
/// Driver of the virtual security system. Each device is an EmulatorApi: the events it queues, from
/// its /virtual API or from the actions performed here, change the states of the unit tree and go
/// to the device's data bus.
/// </summary>
internal class EmulationDriver(
    ILogger<EmulationDriver> logger,
    IMediator mediator,
    IStringLocalizer<EmulationDriver> stringLocalizer,
    IFactory factory,
    IDriverContext context) : Driver<EmulatorApi>(logger, mediator, stringLocalizer)
{
    public override string Brand => DriverConst.BRAND;

    public override string Model => DriverConst.MODEL;

    public override string Version => DriverConst.VERSION;

    public override string AsmName => DriverConst.ASM;

    public override string ServiceOwner => DriverTypes.ROOT;

    /// <summary>
    /// Starts a new API for the root and applies its events until the root's task is cancelled.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<EmulatorApi> root, CancellationToken token)
    {
        var api = await root.SetupApi(new EmulatorApi(Logger, root, Localizer,
            (personUid, t) => context.GetService<IPersonAccessChecker>().CheckAccess(personUid, t)));
        var server = root.Settings.Get<ISettings>(DriverSettings.SERVER_SETTINGS, new Dictionary<string, object>().CreateSettings());

        try
        {
            await foreach (var apiEvent in api.listenEvents(server.Get(DriverSettings.TOKEN, ""), server.Get(DriverSettings.PORT, -1), token))
                await root.ProcessEvent(Localizer, factory, apiEvent, token);
        }
        catch (OperationCanceledException ex)
        {
            Logger.LogTrace(DriverConst.LogId, "Emulator {Uid} is stopped: {Message}", root.Uid, ex.Message);
        }
    }

    /// <summary>
    /// Builds the virtual system from the root's counts: pads, locks with their readers, turnstile
    /// locks with their readers, fences, radars, loops, zone groups with a zone, a zone detector, an
    /// input and an output each, and a verifier when asked for. Each unit's address is its number.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)>? DownloadConfiguration(
        RootNode<EmulatorApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new CoreException("Emulator isn't started", CoreError.Unavailable);

        yield return ("", root);

        for (var i = 1; i <= root.Settings.Get(DriverSettings.FSA_COUNT, 2); i++)
        {
            var settings = addressed(i);
            settings.Set<ISettings>("link_units", new Dictionary<string, object> { ["link_units_selector"] = (int)PadLinkSelector.None }.CreateSettings());
            yield return (root.Uid, await api.GetFAS(uid(root, DriverTypes.PAD, i), i, settings, token));
        }

        for (var i = 1; i <= root.Settings.Get(DriverSettings.ACS_COUNT, 10); i++)
        {
            var door = await api.GetACS(uid(root, DriverTypes.LOCK, i), i, addressed(i), token);
            yield return (root.Uid, door);
            yield return (door.Uid, await api.GetReader(uid(door, DriverTypes.READER, i), i, addressed(i), token));
        }

        for (var i = 1; i <= root.Settings.Get(DriverSettings.TERN_LOCK_COUNT, 2); i++)
        {
            var tern = await api.GetTernACS(uid(root, DriverTypes.TERN_LOCK, i), i, addressed(i), token);
            yield return (root.Uid, tern);
            yield return (tern.Uid, await api.GetTernReader(uid(tern, DriverTypes.TERN_READER, i), i, addressed(i), token));
        }

        for (var i = 1; i <= root.Settings.Get(DriverSettings.FENCE_COUNT, 2); i++)
            yield return (root.Uid, await api.GetFence(uid(root, DriverTypes.FENCE, i), i, addressed(i), token));

        for (var i = 1; i <= root.Settings.Get(DriverSettings.RADAR_COUNT, 2); i++)
            yield return (root.Uid, await api.GetRadar(uid(root, DriverTypes.RADAR, i), i, addressed(i), token));

        for (var i = 1; i <= root.Settings.Get(DriverSettings.LOOP_COUNT, 12); i++)
            yield return (root.Uid, new Loop(uid(root, DriverTypes.LOOP, i), $"Loop {i}", addressed(i)));

        for (var i = 1; i <= root.Settings.Get(DriverSettings.ZONE_GROUP_COUNT, 2); i++)
        {
            var group = new ZoneGroup(uid(root, DriverTypes.ZONE_GROUP, i), $"Zone group {i}", addressed(i));
            yield return (root.Uid, group);
            yield return (group.Uid, new Zone(uid(group, DriverTypes.ZONE, i), $"Zone {i}", addressed(i)));
            yield return (group.Uid, new ZoneDetector(uid(group, DriverTypes.ZONE_DETECTOR, i), $"Zone detector {i}", addressed(i)));
            yield return (group.Uid, new Input(uid(group, DriverTypes.INPUT, i), $"Input {i}", addressed(i)));
            yield return (group.Uid, new Output(uid(group, DriverTypes.OUTPUT, i), $"Output {i}", addressed(i)));
        }

        if (root.Settings.Get(DriverSettings.CREATE_VERIFIER, false))
            yield return (root.Uid, new Verifier(uid(root, DriverTypes.VERIFIER, 1), "Verifier 1", addressed(1)));
    }

    /// <summary>
    /// An action is queued on the device as the API's command of the same name (ARM, DISARM, ALARM,
    /// HANDLE_ALARM, OPEN, CLOSE, BLOCK, UNBLOCK, ON, OFF) for the unit's address and type.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<EmulatorApi> node, IUnit unit, IAction action, CancellationToken token)
    {
        var api = node.DeviceLogic ?? throw new CoreException("Emulator isn't started", CoreError.Unavailable);
        var result = await api.forwardAction(action.Id, unit.Settings.Get(DriverSettings.ADDRESS, -1), unit.InternalType, token,
            action.Settings.Get(DriverSettings.PRIORITY, 0));

        return unit.CreateEvent(DriverEvents.CMND_EXECUTE_SUCCESS, Localizer[DriverEvents.CMND_EXECUTE_SUCCESS.ToLower()], result.Description);
    }

    /// <summary>
    /// A change of the root's settings starts its run again: the control API serves the new server
    /// settings, and the next download builds the tree from the new counts.
    /// </summary>
    protected override Task UpdateSettings(RootNode<EmulatorApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        if (node == root && changes.Any())
            _ = PostInitialize(root.Uid);
        return Task.CompletedTask;
    }

    private static string uid(IUnit parent, string internalType, int address) => $"{parent.Uid}/{internalType}.{address}";

    private static ISettings addressed(int address) => new Dictionary<string, object> { [DriverSettings.ADDRESS] = address }.CreateSettings();
}
