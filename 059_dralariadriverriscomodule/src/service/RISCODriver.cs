/*
 * Drives a RISCO LightSys panel: it turns the panel's downloaded object graph into part, zone and
 * output units under the root, sends actions to the device logic according to the unit's kind, and
 * runs the panel API work cycle. PostInitialize holds a per-root semaphore so cycles for one root
 * run one after another, and UpdateSettings cancels the running cycle and starts a new one when
 * root settings change. Every way out of a cycle (normal end, cancellation or error) resets all
 * unit states to UNKNOWN down the tree.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using dralaria.driver.risco.module.logic;
using dralaria.driver.risco.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.risco.module.service;

public class RISCODriver : Driver<IRISCOAPI>
{
    /// <summary>
    /// One semaphore per root node, created on first use with a count of 1, keeps work cycles for
    /// that root from overlapping; entries are not removed here.
    /// </summary>
    private readonly ConcurrentDictionary<RootNode<IRISCOAPI>, SemaphoreSlim> _semaphors = new();
    private readonly IServiceProvider _serviceProvider;

    public RISCODriver(ILoggerFactory loggerFactory, IMediator mediator, IStringLocalizer<RISCODriver> stringLocalizer,
        IServiceProvider serviceProvider) : base(loggerFactory.CreateLogger<RISCODriver>(), mediator, stringLocalizer)
    {
        _serviceProvider = serviceProvider;
    }

    #region Metadata

    public override string Brand => "RISCO";

    public override string Model => "LightSys";

    public override string Version => "1.0.0";

    public override string AsmName => typeof(RISCODriver).Assembly.GetName().Name!;

    public override string ServiceOwner => "AX_RISCO_DEVICE";

    #endregion

    #region Protected Methods

    /// <summary>
    /// Yields (parent uid, unit) pairs: first the root with an empty parent, then each part, zone
    /// and output with the root's uid as parent, in that order. Each child carries its panel number
    /// in a "number" setting and a localized name formatted from that number. Throws before
    /// yielding anything if the root has no DeviceLogic.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IRISCOAPI> root,
        IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        var logic = root.DeviceLogic ?? throw new InvalidOperationException(Localizer["err_driver_not_active"]);
        var graph = await logic.DownloadObjectGraph(token);

        // start
        yield return (string.Empty, root);

        // parts
        foreach (var rPart in graph.Parts)
        {
            var settings = new Dictionary<string, object>
            {
                { "number", rPart.Number }
            };

            var name = string.Format(Localizer["name_part_fmt"], rPart.Number);
            var part = await ConstructUnit(root.Uid, "AX_RISCO_PART", name, settings, root);

            yield return (root.Uid, part);
        }

        // zones
        foreach (var rZone in graph.Zones)
        {
            var settings = new Dictionary<string, object>
            {
                { "number", rZone.Number }
            };

            var name = string.Format(Localizer["name_zone_fmt"], rZone.Number);
            var zone = await ConstructUnit(root.Uid, "AX_RISCO_ZONE", name, settings, root);

            yield return (root.Uid, zone);
        }

        // outputs
        foreach (var rOutput in graph.Outputs)
        {
            var settings = new Dictionary<string, object>
            {
                { "number", rOutput.Number }
            };

            var name = string.Format(Localizer["name_output_fmt"], rOutput.Number);
            var output = await ConstructUnit(root.Uid, "AX_RISCO_OUTPUT", name, settings, root);

            yield return (root.Uid, output);
        }
    }

    protected override async Task<IMessage> PerformAction(RootNode<IRISCOAPI> root, IUnit unit, IAction action, CancellationToken token)
    {
        Logger.LogDebug(Const.LOG_ID, $"PerformAction {action.Id} on {unit.Uid}");

        // Whole-panel ARM, STAY or DISARM on the root gets an "_all" localization key, so STAY on
        // the root looks up "act_stay_all" while STAY on a part looks up "act_stay".
        string actionName = Localizer[action.Id switch
        {
            "ARM" or "STAY" or "DISARM" when unit == root => $"act_{action.Id.ToLower()}_all",
            _ => $"act_{action.Id.ToLower()}"
        }];

        Dictionary<string, object> settings = new()
        {
            { "operation_id", action.Id },
            { "operation_name", actionName }
        };

        try
        {
            var logic = root.DeviceLogic ?? throw new InvalidOperationException(Localizer["err_driver_not_active"]);
            // Unsupported action ids are rejected here, before any call reaches the device logic.
            if (!Const.GetAllowedCmds(unit).Contains(action.Id))
                throw new Exception(Localizer["err_action_not_supported"]);

            if (unit == root)
                await logic.PerformDeviceAction(action.Id, token);
            else
            {
                // Non-root units are dispatched by concrete type and pass their panel number; any
                // other unit type raises err_unexpected_unit_fmt.
                switch (unit)
                {
                    case Zone riscoZone:
                        await logic.PerformZoneAction(action.Id, riscoZone.Number, token);
                        break;
                    case Part riscoPart:
                        await logic.PerformPartAction(action.Id, riscoPart.Number, token);
                        break;
                    case Output riscoOutput:
                        await logic.PerformOutputAction(action.Id, riscoOutput.Number, token);
                        break;
                    default:
                        throw new Exception(string.Format(Localizer["err_unexpected_unit_fmt"], unit?.InternalType));
                }
            }

            Logger.LogDebug(Const.LOG_ID, $"Operation Done: {action.Id} on {unit.Uid}");
            return Utils.CreateEvent(unit, Localizer, "OPERATION_DONE", settings, actionName);
        }
        catch (Exception x)
        {
            // Every failure, including a missing DeviceLogic, is logged and rethrown with the
            // localized action name as a prefix, keeping the original exception as the inner one.
            Logger.LogError(Const.LOG_ID, x, $"Operation Failed: {action.Id} on {unit.Uid} - {x.Message}");
            throw new Exception($"{actionName}: {x.Message}", x);
        }
    }

    protected override Task UpdateSettings(RootNode<IRISCOAPI> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        // Only root changes with at least one changed key restart the cycle: the current task is
        // cancelled and PostInitialize is started without being awaited, so it waits on the
        // semaphore until the previous cycle releases it.
        if (node == root)
            if (changes.Count > 0)
            {
                root.CancelTask();
                PostInitialize(root, token);
            }

        return Task.CompletedTask;
    }

    protected override async ValueTask PostInitialize(RootNode<IRISCOAPI> root, CancellationToken token)
    {
        // The semaphore wait and the API run use the root's own token; the token parameter is only
        // used to write the error event.
        var tok = root.Token;
        var sem = _semaphors.GetOrAdd(root, _ => new SemaphoreSlim(1, 1));

        // Wait(0) is a non-blocking try; only when another cycle holds the semaphore is the wait
        // logged and awaited.
        if (!sem.Wait(0))
        {
            Logger.LogDebug(Const.LOG_ID, $"API: waiting for previous work cycle to complete");
            await sem.WaitAsync(tok);
            Logger.LogDebug(Const.LOG_ID, $"API: end waiting for previous work cycle");
        }

        try
        {
            await resetAllStates(root, root, tok);

            Logger.LogDebug(Const.LOG_ID, $"API: initialization");

            // A fresh API instance is resolved for each cycle and disposed when this scope ends,
            // after RunAsync returns or throws.
            using var api = _serviceProvider.GetService(typeof(IRISCOAPI)) as IRISCOAPI
                ?? throw new Exception($"Unable to resolve {nameof(IRISCOAPI)} service");

            api.Initialize(root);

            await root.SetupApi(api);
            await api.RunAsync(tok);

            // States are reset with CancellationToken.None so the reset still runs when the root
            // token has been cancelled.
            await resetAllStates(root, root, CancellationToken.None);
        }
        catch (Exception) when (tok.IsCancellationRequested)
        {
            // Any exception raised once the root token is cancelled counts as a cancellation and
            // is logged as information, with no error event.
            Logger.LogInformation(Const.LOG_ID, $"API: work cancelled");
            await resetAllStates(root, root, CancellationToken.None);
        }
        catch (Exception x)
        {
            Logger.LogError(Const.LOG_ID, x, $"API error: {x.Message}");

            // Other failures publish an error event on the root's data bus before states are
            // reset.
            var evt = EventExtension.CreateErrorEvent(root, Localizer, x.Message);
            await root.DataBus.Write(evt, token);

            await resetAllStates(root, root, CancellationToken.None);
        }
        finally
        {
            // Released in finally so the next waiting cycle can start whatever the outcome.
            sem.Release();
        }
    }

    /// <summary>
    /// Walks the unit and its descendants depth-first, setting every state to UNKNOWN, and writes a
    /// unit's current states to the data bus only when UpdateAllStates returns true.
    /// </summary>
    private async ValueTask resetAllStates(RootNode<IRISCOAPI> root, IUnit unit, CancellationToken token)
    {
        Logger.LogDebug(Const.LOG_ID, $"resetAllStates");

        if (Utils.UpdateAllStates(unit, Localizer, "UNKNOWN"))
            await root.DataBus.Write(unit.ListCurrentStates, token);

        foreach (var child in unit.GetChildren())
            await resetAllStates(root, child, token);
    }

    #endregion
}
