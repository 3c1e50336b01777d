/*
 * Drives a Hikvision alarm receiver through the Driver base class by downloading its unit tree,
 * running user actions against subsystems, zones and outputs, and pushing states and events onto
 * the root's data bus. PostInitialize sets up the API on the root and then supervises two
 * background loops, one polling device states and one reading event batches, and restarts
 * whichever has finished. PerformAction builds a separate command API for each call from the
 * root's connection settings. UpdateSettings restarts initialization when connection-related
 * settings of the root change.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.consts;
using dralaria.driver.hikvision.module.extensions;
using dralaria.driver.hikvision.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.module.service;

internal class HikvisionDriver : Driver<IHikvisionApi>
{
  /// <summary>
  /// Creates both the long-lived API used by the polling and event loops and a fresh command API
  /// for every action.
  /// </summary>
  private readonly IHikvisionApiFactory _hikvisionApiFactory;
  public override string Brand { get; } = "Hikvision";
  public override string Model { get; } = "IP Receiver Pro";
  public override string Version { get; } = "1.0.0";
  public override string AsmName { get; } = "dralaria.driver.hikvision";
  public override string ServiceOwner => "AX_HIKVISION_ROOT";

  public HikvisionDriver(ILogger<HikvisionDriver> logger,
                         IMediator mediator,
                         IStringLocalizer<HikvisionDriver> stringLocalizer,
                         IFactory factory,
                         IHikvisionApiFactory apiFactory)
    : base(logger, mediator, stringLocalizer)
  {
    _hikvisionApiFactory = apiFactory;
  }

  protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IHikvisionApi> root, IUnit unit,
    [EnumeratorCancellation] CancellationToken token)
  {
    // Download cannot proceed until the root holds device logic; otherwise it fails with a
    // unit-process error.
    IHikvisionApi deviceLogic = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.DRIVER_UNIT_PROCESS_FAILED);

    // The root is yielded first with an empty parent uid, so consumers see it before the units
    // that name root.Uid as their parent.
    yield return (string.Empty, root);

    await foreach (InternalUnit internalUnit in deviceLogic.DownloadConfiguration(token))
    {
      // Only top-level units are yielded; their descendants are already attached through
      // createUnit's recursion.
      IUnit newUnit = await createUnit(root, internalUnit);
      yield return (root.Uid, newUnit);
    }
  }

  private async Task<IUnit> createUnit(IUnit parent, InternalUnit internalUnit)
  {
    IUnit unit;

    unit = await ConstructUnit(parent.Uid, internalUnit.Type, internalUnit.Name, internalUnit.Properties.ToDictionary(), parent);

    // Depth-first recursion: each child's whole subtree is built before it is added, so the
    // returned unit is complete.
    foreach (InternalUnit child in internalUnit.Devices)
    {
      IUnit newUnit = await createUnit(unit, child);
      unit.AddChild(newUnit);
    }

    return unit;
  }

  protected override async Task<IMessage> PerformAction(RootNode<IHikvisionApi> root, IUnit unit, IAction action, CancellationToken token)
  {
    ConnectionSettings connectionSettings = root.GetConnectionSettings();
    Logger.LogDebug(DriverConst.LOG_ID, "Start: Action {0} {1} at {2}:{3}", Brand, Model, connectionSettings.Ip, connectionSettings.Port);

    ICommandApi commandQueue = _hikvisionApiFactory.CreateCommandApi(connectionSettings);
    // The key is built from the lowercased action id, e.g. "STAY_ARMING" gives
    // "react_stay_arming". It is used in both the success and the failure message.
    string actionLocalization = Localizer[$"react_{action.Id.ToLower()}"];

    try
    {
      // Dispatch uses the pair of unit type and action, so an action valid for one type is
      // rejected on another. For example, BYPASS on a subsystem falls to the default arm and
      // throws.
      Task performedTask = (unit.InternalType, action.Id) switch
      {
        ("AX_HIKVISION_SUBSYSTEM", "STAY_ARMING") => commandQueue.StayArming(unit, token),
        ("AX_HIKVISION_SUBSYSTEM", "AWAY_ARMING") => commandQueue.AwayArming(unit, token),
        ("AX_HIKVISION_SUBSYSTEM", "DISARM") => commandQueue.Disarm(unit, token),
        ("AX_HIKVISION_SUBSYSTEM", "CLEAR_ALARMS") => commandQueue.ClearAlarms(unit, token),
        ("AX_HIKVISION_ZONE", "BYPASS") => commandQueue.Bypass(unit, token),
        ("AX_HIKVISION_ZONE", "BYPASS_RECOVER") => commandQueue.BypassRecover(unit, token),
        ("AX_HIKVISION_OUTPUT", "OPEN_OUTPUT") => commandQueue.OpenOutput(unit, token),
        ("AX_HIKVISION_OUTPUT", "CLOSE_OUTPUT") => commandQueue.CloseOutput(unit, token),
        _ => throw new CoreException("Invalid command", CoreError.DRIVER_ACTION_NOT_FOUND)
      };

      await performedTask;
    }
    catch (Exception ex)
    {
      // The default arm's throw is inside the try, so an unknown action is reported as an error
      // event rather than propagated.
      Logger.LogError(DriverConst.LOG_ID, ex, "An error occurred during action processing");
      return unit.CreateErrorEvent(Localizer, Localizer["action_failed", actionLocalization]);
    }

    return unit.CreateSysInfoEvent(Localizer, Localizer["action_completed", actionLocalization]);
  }

  protected override async ValueTask PostInitialize(RootNode<IHikvisionApi> root, CancellationToken token)
  {
    //Инициализация состояний корня
    await root.SetInitialStates(Localizer, token);

    ConnectionSettings connectionSettings = root.GetConnectionSettings();
    Logger.LogDebug(DriverConst.LOG_ID, "Start: Initialize {0} {1} at {2}:{3}", Brand, Model, connectionSettings.Ip, connectionSettings.Port);

    using IHikvisionApi api = _hikvisionApiFactory.CreateApi(connectionSettings);

    await root.SetupApi(api);

    //Запуск задач поллинга состояний устройств и обработки событий
    Task pollStatusesTask   = Task.CompletedTask;
    Task processEventsTask = Task.CompletedTask;

    while (true)
    {
      token.ThrowIfCancellationRequested();

      try
      {
        // Both start values are already completed, so the first pass launches both loops. Later
        // passes restart only a loop whose task has ended.
        if (pollStatusesTask.IsCompleted)
          pollStatusesTask = Task.Run(() => pollDeviceStates(root, api, token), token);

        if (processEventsTask.IsCompleted)
          processEventsTask = Task.Run(() => processEvents(root, api, token), token);

        // WhenAny returns as soon as either loop ends and does not rethrow that task's exception.
        // The outer loop then waits before checking which one to restart.
        await Task.WhenAny(pollStatusesTask, processEventsTask);
      }
      catch (OperationCanceledException ex)
      {
        Logger.LogTrace(DriverConst.LOG_ID, ex, "Operation cancelled exception");
      }
      catch (Exception ex)
      {
        Logger.LogError(DriverConst.LOG_ID, ex, "Exception");
        await root.SetState(Localizer, "DISCONNECTED", token);
      }

      // Cancellation during this delay throws out of PostInitialize and ends the supervision.
      await Task.Delay(2000, token);
    }
  }

  private async Task pollDeviceStates(RootNode<IHikvisionApi> root, IHikvisionApi api, CancellationToken token)
  {
    while (true)
    {
      token.ThrowIfCancellationRequested();

      try
      {
        //Проверка доступности устройства
        if (!await api.Ping(token))
        {
          // While the device is unreachable, the units are not polled and a ping is retried every
          // 2 seconds.
          await root.SetState(Localizer, "DISCONNECTED", token);

          await Task.Delay(2000, token);
          continue;
        }

        await root.SetState(Localizer, "CONNECTED", token);

        //Перебор элементов и задание им состояний
        foreach (IUnit unit in root.GetChildren())
        {
          // Each unit returned by GetChildren is queried by its device index, and the returned
          // states are applied to that unit.
          var devIndex = unit.GetDevIndex();
          IEnumerable<InternalState> states = await api.GetStates(devIndex, token);
          await unit.SetStates(root.DataBus, Localizer, states, token);
        }
      }
      catch (Exception ex)
      {
        Logger.LogError(DriverConst.LOG_ID, ex, "An error occurred during status monitoring");
        await root.SetState(Localizer, "DISCONNECTED", token);
      }

      // The interval is reread from the settings on every cycle, so a changed value takes effect
      // on the next wait.
      await Task.Delay(root.GetConnectionSettings().PollInterval, token);
    }
  }

  private async Task processEvents(RootNode<IHikvisionApi> root, IHikvisionApi api, CancellationToken token)
  {
    while (true)
    {
      token.ThrowIfCancellationRequested();

      try
      {
        // Each item from the stream is a batch that is expanded into internal events before
        // routing.
        await foreach (var events in api.GetEvents(token))
        {
          foreach (var ev in events.ToInternaEvents(Localizer))
          {
            // Events are routed by device index. An event with no matching unit is logged and
            // dropped.
            IUnit? targetUnit = root.GetNode(u => u.GetDevIndex() == ev.DevIndex);

            if (targetUnit is null)
            {
              Logger.LogWarning(DriverConst.LOG_ID, "Event of non-existent panel. DevIndex: {0}. Event description: {1}", ev.DevIndex, ev.Description);
              continue;
            }

            IEvent iEvent = targetUnit.CreateEvent(ev.Id, ev.Name, ev.Description, ev.Time);

            await root.DataBus.Write(iEvent, token);
          }
        }
      }
      catch (Exception ex)
      {
        // Unlike a polling failure, an event-stream failure does not change the connection state.
        // The stream is reopened after 2 seconds.
        Logger.LogError(DriverConst.LOG_ID, ex, "An error occurred during event processing");
      }

      await Task.Delay(2000, token);
    }
  }

  protected override Task UpdateSettings(RootNode<IHikvisionApi> root, IUnit node, ISettings settings,
    IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
  {
    // Only changes to the root's own settings can trigger a restart. Changes on other nodes are
    // ignored here.
    if (root.Uid == node.Uid)
    {
      if (changes.Keys.Any(x => x is "param_ip_address"
                            or "param_port"
                            or "param_login"
                            or "password"
                            or "param_poll_interval"))
      {
        // The running task is cancelled first so that its loops stop before a new initialization
        // starts.
        root.CancelTask();

        // Restart goes through the base overload with the root's uid and token and is not awaited,
        // so this method returns a completed task immediately.
        PostInitialize(root.Uid, root.Token);
      }
    }

    return Task.CompletedTask;
  }
}
