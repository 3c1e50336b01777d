/*
 * Drives an Axis access-control unit. PostInitialize builds an AxisDevice from the root node's
 * address, port, login and password settings. It then loops until cancelled: it pings the device,
 * writes connection and per-unit state lists for controllers, doors, access points and id points
 * to the data bus, and passes device events to ProcessMessage. DownloadConfiguration builds the
 * unit tree from the device and refreshes the repository's access-point token cache. PerformAction
 * maps door action ids onto device commands, and UpdateSettings restarts the loop when connection
 * settings change. The device is stored on the root through SetupApi, and the other methods read
 * it back as root.DeviceLogic.
 */
using System.Net;
using System.Runtime.CompilerServices;

using MediatR;

using AutoMapper;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;

using dralaria.lib.driver;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.@extension;

using dralaria.boilerplate.data.service;

using dralaria.driver.axis.module.api;
using dralaria.driver.axis.module.consts;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.devices;
using dralaria.driver.axis.module.devices.childs;

using dralaria.driver.axis.module.utils;
using dralaria.driver.axis.module.api.requests.DoorControlService;
using GetDoorListData = dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;
using GetDoorStateData = dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.axis.module.services;

public class AxisDriver : Driver<AxisDevice>,
  IMessageConsumer
{
  /// <summary>
  /// Access-point cache that is handed to each AxisDevice and rewritten from the unit tree at the
  /// end of DownloadConfiguration.
  /// </summary>
  private readonly IAxisRepository _repository;
  /// <summary>
  /// Passed to UpdateDoorState and GetConfiguration, which map device replies onto driver types.
  /// </summary>
  private readonly IMapper _mapper;
  /// <summary>
  /// Handed to each AxisDevice and used by ProcessMessage to resolve the person data provider again
  /// for every event.
  /// </summary>
  private readonly IServiceProvider _serviceProvider;

  public AxisDriver(
      ILoggerFactory loggerFactory,
      IMediator mediator,
      IMapper mapper,
      IStringLocalizer<AxisDriver> stringLocalizer,
      IAxisRepository repository,
      IServiceProvider serviceProvider
  ) : base(
      loggerFactory.CreateLogger<AxisDriver>(),
      mediator,
      stringLocalizer
      )
  {
    _mapper = mapper;
    _repository = repository;
    _serviceProvider = serviceProvider;
  }

  /// <summary>
  /// Fixed identity values exposed to the base Driver.
  /// </summary>
  public override string Brand => "Axis";

  public override string Model => "Entry Manager";

  public override string Version => "1.0.0";

  public override string AsmName => "dralaria.driver.axis";

  public override string ServiceOwner => "AXIS_SYSTEM";

  protected override async ValueTask PostInitialize(RootNode<AxisDevice> root, CancellationToken token)
  {
    var address = root.Settings.Get<string>("address", "127.0.0.1");
    IPAddress.TryParse(address, out var ipAddress);
    if (ipAddress == null) { Logger.LogError(PARAMS.LoggerID, "IP address is wrong, replaced to 127.0.0.1"); ipAddress = IPAddress.Parse("127.0.0.1"); }
    var port = root.Settings.Get<int>("port", 80);
    var login = root.Settings.Get<string>("login", "root");
    var password = root.Settings.Get<string>("password", "");

    var device = new AxisDevice(
        ipAddress,
        port,
        login,
        password,
        root.Uid,
        _repository,
        Logger,
        _serviceProvider);

    // Registers the device on the root so that DownloadConfiguration and PerformAction later find
    // it as root.DeviceLogic.
    await root.SetupApi(device);
    // Starts as false, so the first successful ping counts as a change; only ping transitions are
    // traced, not every poll.
    var pingResult = false;
    while (!token.IsCancellationRequested)
    {
      try
      {
        var pingTemp = await device.Ping(token);
        if (pingTemp != pingResult)
        {
          pingResult = pingTemp;
          Logger.LogTrace(PARAMS.LoggerID, "Axis device: {0} {1} Ping result: {2}", ipAddress.ToString(), root.Uid, pingResult);
        }
        // The connection status is written on every cycle, whether or not the ping result changed.
        await root.SetConnection(pingResult, root.DataBus, Localizer, token);

        // Only AccessControllerUnit children of the root are walked here; their doors and access
        // points are reached through processControllerStates.
        var controllers = root.GetChildren().OfType<AccessControllerUnit>();
        foreach (var controller in controllers)
        {
          await processControllerStates(pingResult, device, controller, root.DataBus, token);
        }

        // Drains the events the device returns in this cycle and skips null entries.
        await foreach (var ev in device.GetEvents(Localizer, token))
        {
          if (ev != null)
            await ProcessMessage(ev, root, token);
        }

        // Pauses about 500 ms between cycles, on top of the time the polling itself took.
        await Task.Delay(500);
      }
      catch (TaskCanceledException)
      {
        // A cancelled request waits 2 s and retries. If the loop token itself is cancelled, this
        // delay throws and ends PostInitialize.
        await Task.Delay(2000, token);
      }
      catch (Exception e)
      {
        // Any other failure is logged with its stack trace, and the loop goes on after 2 s, so one
        // bad cycle does not stop monitoring.
        Logger.LogWarning(PARAMS.LoggerID, $"PostInitialize monitor cycle exception.\r\n{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}");
        await Task.Delay(2000, token);
      }
    }
  }
  /// <summary>
  /// Sets the controller to NORM when the device answered the ping and to UNKNOWN otherwise. Then,
  /// for each door child, it refreshes the door state and the states of that door's access points.
  /// When the device is reachable, the access-point list is fetched once per door and shared by all
  /// of that door's access points.
  /// </summary>
  async ValueTask processControllerStates(bool pingResult, AxisDevice device, AccessControllerUnit controller, IDataBus<IIxrarenModel> dataBus, CancellationToken token)
  {
    await controller.SetStates(
        new() { pingResult ? "NORM" : "UNKNOWN" },
        dataBus, Localizer, token);

    var doors = controller.GetChildren().OfType<DoorUnit>();
    List<GetDoorListData.Door>? doorList = null;
    if (pingResult)
    {
      doorList = await AxisApi.GetDoorsList(device, token);
    }

    foreach (var door in doors)
    {
      // Each door poll runs on the thread pool and is awaited before the next step, so doors are
      // handled one at a time.
      var doorTask = Task.Run(async () =>
      {
        await processDoorStates(pingResult, device, door, dataBus, token);
      }, token);
      await doorTask;

      var accessPoints = door.GetChildren().OfType<AccessPointUnit>();
      List<dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData.AccessPoint>? apList = null;
      if (pingResult)
      {
        apList = await AxisApi.GetAccessPointList(device, token);
      }
      foreach (var accessPoint in accessPoints)
      {
        await processAccessPointStates(pingResult, device, apList, accessPoint,
            dataBus, token);
      }
      apList = null;
    }
  }
  /// <summary>
  /// Access-point state comes from the device list when a matching entry exists. For example, a
  /// reachable device with the entry disabled gives AXIS_DISABLE, a reachable device with no match
  /// gives NORM, and an unreachable device gives UNKNOWN.
  /// </summary>
  async ValueTask processAccessPointStates(bool pingResult, AxisDevice device, List<dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData.AccessPoint>? apList, AccessPointUnit accessPoint, IDataBus<IIxrarenModel> dataBus, CancellationToken token)
  {
    dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData.AccessPoint? ap = null;
    // Matching is by AxisToken; with no list or no match, the state stays NORM.
    if (apList != null)
      ap = apList.FirstOrDefault(c => c.Token == accessPoint.AxisToken);

    var agrState = "NORM";
    if (ap != null)
    {
      agrState = ap.Enabled ? "NORM" : "AXIS_DISABLE";
    }

    await accessPoint.SetStates(
        new() { pingResult ? agrState : "UNKNOWN" },
        dataBus, Localizer, token);

    // Id points carry no device data of their own and follow the ping result only.
    var idPoints = accessPoint.GetChildren().OfType<IdpointUnit>();
    foreach (var idPoint in idPoints)
    {
      await idPoint.SetStates(
        new() { pingResult ? "NORM" : "UNKNOWN" },
        dataBus, Localizer, token);
    }
    // Doors nested under an access point are refreshed the same way as doors under a controller.
    var doors = accessPoint.GetChildren().OfType<DoorUnit>();
    foreach (var door in doors)
    {
      var doorTask = Task.Run(async () =>
      {
        await processDoorStates(pingResult, device, door, dataBus, token);
      }, token);
      await doorTask;
    }
  }
  /// <summary>
  /// Builds the door's state list in a fixed order: the logical state, then PHYSICAL_DOOR_,
  /// PHYSICAL_LOCK_, PHYSICAL_DOUBLELOCK_ and ALARM_ entries, all upper-cased.
  /// </summary>
  async ValueTask processDoorStates(bool pingResult, AxisDevice device, DoorUnit door, IDataBus<IIxrarenModel> dataBus, CancellationToken token)
  {
    GetDoorStateData.DriverDoorState? driverState = null;
    if (pingResult)
      driverState = await device.UpdateDoorState(door.AxisToken, _mapper, token);

    // An unreachable device, or a missing state reply, collapses the door to the single state
    // UNKNOWN.
    if (driverState == null)
    {
      await door.SetStates(new() { "UNKNOWN" }, dataBus, Localizer, token);
    }
    else
    {
      // Example: a reply whose physical and alarm fields are all null gives the logical state
      // followed by PHYSICAL_DOOR_UNKNOWN, PHYSICAL_LOCK_UNKNOWN, PHYSICAL_DOUBLELOCK_UNKNOWN and
      // ALARM_NORMAL.
      var states = new List<string>();
      if (pingResult)
        states.Add(driverState.State.ToString().ToUpper());
      else
        states.Add("UNKNOWN");

      if (driverState.DoorPhysicalState == null)
      {
        states.Add("PHYSICAL_DOOR_" + GetDoorStateData.DoorPhysicalState.Unknown.ToString().ToUpper());
      }
      else
      {
        states.Add("PHYSICAL_DOOR_" + driverState.DoorPhysicalState?.ToString().ToUpper());
      }

      if (driverState.LockPhysicalState == null)
      {
        states.Add("PHYSICAL_LOCK_" + GetDoorStateData.LockPhysicalState.Unknown.ToString().ToUpper());
      }
      else
      {
        states.Add("PHYSICAL_LOCK_" + driverState.LockPhysicalState?.ToString().ToUpper());
      }

      if (driverState.DoubleLockPhysicalState == null)
      {
        states.Add("PHYSICAL_DOUBLELOCK_" + GetDoorStateData.LockPhysicalState.Unknown.ToString().ToUpper());
      }
      else
      {
        states.Add("PHYSICAL_DOUBLELOCK_" + driverState.DoubleLockPhysicalState?.ToString().ToUpper());
      }

      // A missing alarm value is reported as ALARM_NORMAL rather than as unknown.
      if (driverState.AlarmState == null)
      {
        states.Add("ALARM_" + GetDoorStateData.AlarmState.Normal.ToString().ToUpper());
      }
      else
      {
        states.Add("ALARM_" + driverState.AlarmState?.ToString().ToUpper());
      }

      // Writes the whole list in one call, so the door's states are replaced together.
      await door.SetStates(states, dataBus, Localizer, token);
    }
  }

  /// <summary>
  /// Ф-ция обновления настроек. Метод вызывается после сохранения настроек в БД.
  /// </summary>
  /// <param name="root">Рут-нод</param>
  /// <param name="node">Нод настроек</param>
  /// <param name="settings">Настройки</param>
  /// <param name="changes">Изменения</param>
  /// <param name="token">Токен отмены потока вызова</param>
  /// <returns></returns>
  protected override async Task UpdateSettings(RootNode<AxisDevice> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
  {
    // Yields first, so the rest of the method runs asynchronously to its caller.
    await Task.Yield();
    Logger.LogTrace(PARAMS.LoggerID, "UpdateSettings() started " + root.Uid);

    // Если какие-то важные параметры были изменены, то пересоздаем соединение с устройством
    if (changes.Any(x => x.Key == "address" || x.Key == "port" || x.Key == "login" || x.Key == "password"))
    {
      // Отменяем задачу
      root.CancelTask();

      // Создаем новую задачу
      Logger.LogTrace(PARAMS.LoggerID, "UpdateSettings() execute PostInitialize(" + root.Uid + ")");
      // The returned ValueTask is not awaited, so UpdateSettings returns while the new monitoring
      // loop keeps running on root.Token.
      PostInitialize(root, root.Token);
    }

    Logger.LogTrace(PARAMS.LoggerID, "UpdateSettings() ended " + root.Uid);
  }

  /// <summary>
  /// Yields the root first, with an empty parent, and then every (parent, child) pair produced by
  /// AxisApi.GetConfiguration. After the last pair, it rebuilds the repository's access-point
  /// cache.
  /// </summary>
  protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<AxisDevice> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
  {
    Logger.LogTrace(PARAMS.LoggerID, "DownloadConfiguration() started " + root.Uid);
    if (root == null)
      throw new CoreException("root is null", CoreError.ServiceIsNotInitialized);

    // When no device has been set up yet, one is created here with the same defaults and address
    // fallback as in PostInitialize.
    if (root.DeviceLogic == null)
    {
      Logger.LogWarning(PARAMS.LoggerID, "DownloadDeviceTree warning^ root.DeviceLogic is null, create deviceLogic\r\n");
      var address = root.Settings.Get<string>("address", "127.0.0.1");
      IPAddress.TryParse(address, out var ipAddress);
      if (ipAddress == null) { Logger.LogError(PARAMS.LoggerID, "IP address is wrong, replaced to 127.0.0.1"); ipAddress = IPAddress.Parse("127.0.0.1"); }
      var port = root.Settings.Get<int>("port", 80);
      var login = root.Settings.Get<string>("login", "root");
      var password = root.Settings.Get<string>("password", "");

      var device = new AxisDevice(
          ipAddress,
          port,
          login,
          password,
          root.Uid,
          _repository,
          Logger,
          _serviceProvider);
      await root.SetupApi(device);
    }

    if (root.DeviceLogic == null)
      throw new CoreException("root.DeviceLogic is null", CoreError.ServiceIsNotInitialized);

    // The empty parent string marks the root as the top of the tree.
    yield return new(String.Empty, root);

    await foreach (var child in AxisApi.GetConfiguration(root, root.DeviceLogic, _mapper, Logger, token))
    {
      yield return child;
    }

    // Перед репликацией всей конфигурации, необходимо очистить кэш подразделений и считывателей, чтобы не накапливался мусор в базе
    await _repository.ClearAccessPoints(root.Uid, token);

    // Обновляем device подразделений и считывателей
    var childs = root.GetNodes(c => c.GetType() == typeof(AccessPointUnit));
    // This code comes after the last yield, so it runs only when the consumer enumerates every
    // child. Each AccessPointUnit's Uid and AxisToken are stored so that the cache matches the
    // downloaded tree.
    foreach (var device in childs)
    {
      if (device is not AccessPointUnit apUnit)
        continue;

      await _repository.UpdateAccessPoint(new()
      {
        Uid = apUnit.Uid,
        Token = apUnit.AxisToken
      }, token);
    }

    Logger.LogTrace(PARAMS.LoggerID, "DownloadConfiguration() ended " + root.Uid);
  }

  /// <summary>
  /// Runs door commands only: a missing device or a unit that is not a DoorUnit throws before any
  /// request is sent.
  /// </summary>
  protected override async Task<IMessage> PerformAction(RootNode<AxisDevice> root, IUnit unit, IAction action, CancellationToken token)
  {
    var device = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ServiceIsNotInitialized);

    var door = unit as DoorUnit ?? throw new CoreException("Device is not found", CoreError.DeviceIsBusy);

    // ACCESS_TIME_DOOR reads open_time, open_too_long_time and pre_alarm_time from the action
    // settings and converts them to unsigned integers. Any action id not listed here throws.
    var res = await (action.Id switch
    {
      "ACCESS_DOOR" => device.AccessDoor(door.AxisToken, token),
      "ACCESS_TIME_DOOR" => device.AccessOnTimeDoor(door.AxisToken,
          accessTime: Convert.ToUInt32(action.Settings["open_time"]),
          openTooLongTime: Convert.ToUInt32(action.Settings["open_too_long_time"]),
          preAlarmTime: Convert.ToUInt32(action.Settings["pre_alarm_time"]),
          token),
      "BLOCK_DOOR" => device.BlockDoor(door.AxisToken, token),
      "DOUBLE_LOCK_DOOR" => device.DoubleLockDoor(door.AxisToken, token),
      "LOCK_DOOR" => device.LockDoor(door.AxisToken, token),
      "LOCK_DOWN_DOOR" => device.LockDownDoor(door.AxisToken, token),
      "LOCK_DOWN_RELEASE_DOOR" => device.LockDownReleaseDoor(door.AxisToken, token),
      "LOCK_OPEN_DOOR" => device.LockOpenDoor(door.AxisToken, token),
      "LOCK_OPEN_RELEASE_DOOR" => device.LockOpenReleaseDoor(door.AxisToken, token),
      "RELEASE_DOOR" => device.ReleaseDoor(door.AxisToken, token),
      "UNLOCK_DOOR" => device.UnlockDoor(door.AxisToken, token),
      _ => throw new CoreException("Command is not implemented"),
    });

    // A non-zero ErrorCode gives an error event, and zero gives a sys-info event. The action name
    // is localised from a key such as action_lock_door for LOCK_DOOR.
    if (res.ErrorCode != 0)
    {
      Logger.LogWarning(PARAMS.LoggerID, "Error has been happened unit {0}, error {1}", unit.Uid, res.Error);
      return unit.CreateErrorEvent(Localizer, $"Command \"{Localizer["action_" + action.Id.ToLower()]}\" fail: {res.Error}");
    }
    else
      return unit.CreateSysInfoEvent(Localizer, $"Command \"{Localizer["action_" + action.Id.ToLower()]}\" success");
  }

  /// <summary>
  /// Handles only DriverEvent values whose type is Event; any other input returns without writing
  /// anything.
  /// </summary>
  public async Task ProcessMessage<T>(T data, RootNode<AxisDevice> root, CancellationToken token)
  {
    if (data is not DriverEvent ev)
      return;

    if (ev.EventType == DriverEventType.Event)
    {
      #region Событие
      // Ищем подходящий нод по объекту/дверям
      var exData = new Dictionary<string, object?>();

      // Picks the first node whose token setting contains the event's AxisID. Without a match, the
      // event is raised as sys info on the root.
      var unit = root.GetNode(c => c.Settings.Get("token", "").Contains(ev.AxisID));

      var res = unit != null
          ? unit.CreateEvent(ev.DriverEventID,
          ev.FriendlyName,
          ev.Description,
          exData,
          ev.EventDateTime)
          : root.CreateSysInfoEvent(Localizer, ev.Description,
          exData,
          ev.EventDateTime);

      // The provider is resolved for every event. If it is missing, the exception ends the current
      // event drain, and the PostInitialize loop catches and logs it.
      var personProvider = _serviceProvider.GetService<IDataProvider<dralaria.boilerplate.data.model.Person>>();
      if (personProvider == null)
      {
        Logger.LogError(PARAMS.LoggerID, "ProcessMessage personProvider is null", root.Uid);
        throw new CoreException("ProcessMessage personProvider is null", CoreError.ServiceIsNotInitialized);
      }
      dralaria.boilerplate.data.model.Person? person = null;
      // The event is attached to a person only when a UserUID is given and the provider finds that
      // person. Otherwise, only the raw card number, if present, is recorded as a SmartCard
      // identifier.
      if (ev.UserUID != null)
        person = await personProvider.Get(ev.UserUID, token);
      if (person == null)
      {
        if (ev.CardNumber != null)
        {
          res.SetIdentifier(new dralaria.boilerplate.data.model.Identifier<dralaria.boilerplate.data.model.SmartCard>()
          {
            Id = new() { Card = ev.CardNumber }
          });
        }
      }
      else
      {
        res.SetPersonUid(person.Uid);
        if (ev.CardNumber != null)
        {
          // Uses the person's stored identifier for this card when one exists. Otherwise, it
          // records a new SmartCard identifier that holds the raw number.
          var identifier = person.GetIdentifierCard(ev.CardNumber);
          if (identifier == null)
          {
            Logger.LogTrace(PARAMS.LoggerID, "ProcessMessage: person's {0} not found identifier with cardnumber {1}", root.Uid, ev.CardNumber);
            res.SetIdentifier(new dralaria.boilerplate.data.model.Identifier<dralaria.boilerplate.data.model.SmartCard>()
            {
              Id = new() { Card = ev.CardNumber }
            });
          }
          else
          {
            res.SetIdentifier(identifier);
          }
        }
      }

      // The finished event, with its person and identifier set, is written to the root's data bus.
      await root.DataBus.Write(res, token);
      #endregion
    }
  }
}
