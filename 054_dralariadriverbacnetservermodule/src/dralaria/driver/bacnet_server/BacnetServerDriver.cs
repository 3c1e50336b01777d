/*
 * Presents a BACnet server as a driver tree of one root, one device unit and a configurable number
 * of binary input units, and keeps each input's online state in a database. DownloadConfiguration
 * yields the tree parent-first, creating the device and any missing inputs. PostInitialize builds
 * the server API from the root's settings and, when the server reports it has started, pushes the
 * stored states into both the API and the unit states. PerformAction toggles one input through the
 * API, the unit state and the repository, and UpdateSettings restarts PostInitialize when a
 * server-shaping key changes.
 */
using dralaria.driver.bacnet_server.module.api.interfaces;
using dralaria.driver.bacnet_server.module.api.models;
using dralaria.driver.bacnet_server.module.consts;
using dralaria.driver.bacnet_server.module.extensions;
using dralaria.driver.bacnet_server.module.models;
using dralaria.driver.bacnet_server.module.services.repository;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bacnet_server;

internal class BacnetServerDriver(
    ILogger<BacnetServerDriver> logger,
    IMediator mediator,
    IStringLocalizer<BacnetServerDriver> localizer,
    IBacnetServerApiFactory apiFactory,
    IBacnetServerRepository repository) : Driver<IBacnetServerApi>(logger, mediator, localizer)
{
  private readonly IBacnetServerApiFactory _apiFactory = apiFactory;
  private readonly IBacnetServerRepository _repository = repository;

  public override string Brand => "Generic-protocols";

  public override string Model => "BACnet Server";

  public override string Version => "1.0.0";

  public override string AsmName => "dralaria.driver.bacnet_server";

  public override string ServiceOwner => "AX_BACNET_SERVER_SYSTEM";

  /// <summary>
  /// Yields (parent uid, unit) pairs so that every parent comes before its children; the root goes
  /// first with an empty parent uid.
  /// </summary>
  protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
      RootNode<IBacnetServerApi> root,
      IUnit unit,
      CancellationToken token)
  {
    Logger.LogDebug(DriverConst.LOG_ID, "Download configuration started");

    yield return (string.Empty, root);

    // Check if device unit exists, create if not
    IUnit? deviceUnit = root.GetChildren()
        .FirstOrDefault(d => d.Settings.Get<int>("device_id", -1) == 1);

    // Only a child whose device_id setting is 1 matches; a child without the setting reads as -1
    // and never matches.
    if (deviceUnit is null)
    {
      deviceUnit = await ConstructUnit(
          parentUid: root.Uid,
          internalType: "AX_BACNET_SRV_DEVICE",
          name: $"{Localizer["AX_BACNET_SRV_DEVICE".ToLower()]} {1}",
          settings: new Dictionary<string, object>
          {
            { "device_id", 1 },
            { "device_name", "BACnet DEVICE OBJECT" }
          },
          root);
    }

    yield return (root.Uid, deviceUnit);

    // Check binary input count
    int predefinedBinaryInputCount = root.Settings.Get<int>("binary_input_count", 0);
    List<IUnit> existingBinaryInputs = [.. deviceUnit.GetChildren()];
    // New ids continue from the highest existing binary_input_id, not from the number of existing
    // inputs.
    int maxId = existingBinaryInputs.Count != 0
        ? existingBinaryInputs.Max(b => b.Settings.Get<int>("binary_input_id", 0))
        : 0;
    // Example: binary_input_count 5 with existing ids 1, 2 and 7 gives maxId 7 and 2 missing, so
    // ids 8 and 9 are created; a count at or below the existing number makes this zero or
    // negative, and the loop does not run.
    int missingBinaryInput = predefinedBinaryInputCount - existingBinaryInputs.Count;

    for (int i = maxId + 1; i <= maxId + missingBinaryInput; i++)
    {
      IUnit binaryInputUnit = await ConstructUnit(
          parentUid: deviceUnit.Uid,
          internalType: "AX_BACNET_BINARY_INPUT",
          name: $"{Localizer["AX_BACNET_BINARY_INPUT".ToLower()]} {i}",
          settings: new Dictionary<string, object>
          {
            { "binary_input_id", i },
            { "binary_input_name", $"BINARY INPUT {i}" }
          },
          rootNode: deviceUnit);

      yield return (deviceUnit.Uid, binaryInputUnit);
    }

    Logger.LogDebug(DriverConst.LOG_ID, "Download configuration completed");
  }

  protected override async Task<IMessage> PerformAction(
      RootNode<IBacnetServerApi> node,
      IUnit unit,
      IAction action,
      CancellationToken token)
  {
    // Without device logic the action is not attempted and an error event is returned instead.
    if (node.DeviceLogic is null)
    {
      return node.CreateEvent("SYS_INFO",
          Localizer["SYS_INFO".ToLower()],
          Localizer["ERROR".ToLower()]);
    }

    int binaryInputId = unit.Settings.Get<int>("binary_input_id", -1);

    ApiResult result = action.Id switch
    {
      "SET_ONLINE" =>
          await node.DeviceLogic.SetBinaryInputOnline(binaryInputId),
      "SET_OFFLINE" =>
          await node.DeviceLogic.SetBinaryInputOffline(binaryInputId),
      _ => new ApiResult(false, Localizer["action_not_found"])
    };

    // The new state depends only on whether the id is SET_ONLINE, so every other id maps to
    // OFFLINE.
    string newState = action.Id == "SET_ONLINE"
        ? "ONLINE"
        : "OFFLINE";
    bool newStateBool = action.Id == "SET_ONLINE";

    // The state is published on the data bus first, then persisted so that the ServerStarted
    // handler in PostInitialize can restore it when the server next starts.
    await unit.SetState(node.DataBus, Localizer, newState, token);

    // Save state to database
    await _repository.UpdateBinaryInputState(binaryInputId, newStateBool, token);

    return node.CreateEvent(action.Id,
        Localizer[action.Id.ToLower()],
        string.Format(Localizer["binary_input_state_changed"], unit.Name, Localizer[newState.ToLower()]));
  }

  protected override async ValueTask PostInitialize(RootNode<IBacnetServerApi> root, CancellationToken token)
  {
    await root.SetInitialStates(Localizer, token);

    int predefinedBinaryInputCount = root.Settings.Get<int>("binary_input_count", 0);
    ServerSettings serverSettings = root.GetServerSettings();

    Logger.LogDebug(DriverConst.LOG_ID, "Start: Initialize {0} {1} at port {2}",
        Brand, Model, serverSettings.Port);

    // The API is created, sized to binary_input_count and handed to the root before the
    // ServerStarted handler is attached and RunAsync is awaited.
    IBacnetServerApi api = _apiFactory.CreateApi(serverSettings, root);
    await api.InitializeBinaryInputs(predefinedBinaryInputCount);
    await root.SetupApi(api);

    // Runs when the server reports it has started: the root and each device become CONNECTED, then
    // each binary input is driven from its stored row, with a missing row treated as offline.
    api.ServerStarted += async ct =>
    {
      // Restore all binary input states from database
      await root.SetState(root.DataBus, Localizer, "CONNECTED", ct);

      foreach (IUnit device in root.GetChildren())
      {
        await device.SetState(root.DataBus, Localizer, "CONNECTED", ct);

        foreach (IUnit binaryInput in device.GetChildren())
        {
          int instance = binaryInput.Settings.Get<int>("binary_input_id", -1);
          BacnetBinaryInputState? savedState = await _repository.GetBinaryInputStateAsync(instance, ct);

          if (savedState?.IsOnline ?? false)
          {
            await api.SetBinaryInputOnline(instance);
          }
          else
          {
            await api.SetBinaryInputOffline(instance);
          }

          string stateText = savedState?.IsOnline ?? false
              ? "ONLINE"
              : "OFFLINE";

          await binaryInput.SetState(root.DataBus, Localizer, stateText, ct);
        }
      }
    };

    try
    {
      await api.RunAsync(token);
    }
    catch (Exception ex)
    {
      // Uses CancellationToken.None so the DISCONNECTED states still go out if token is already
      // cancelled; binary input states are left as they were.
      Logger.LogError(DriverConst.LOG_ID, ex, "Failed to start BACnet server");
      await root.SetState(root.DataBus, Localizer, "DISCONNECTED", CancellationToken.None);

      foreach (IUnit device in root.GetChildren())
      {
        await device.SetState(root.DataBus, Localizer, "DISCONNECTED", CancellationToken.None);
      }
    }
  }

  protected override Task UpdateSettings(
  RootNode<IBacnetServerApi> root,
  IUnit node,
  ISettings settings,
  IDictionary<string, (object oldVal, object newVal)> changes,
  CancellationToken token)
  {
    // Only these keys force a restart; any other change is accepted without touching the running
    // server.
    List<string> validKeysToReinit = ["port", "apdu_timeout", "server_enabled", "binary_input_count", "device_name", "binary_input_name"];

    if (changes.Keys.Any(x => validKeysToReinit.Contains(x)))
    {
      // The running task is cancelled, then PostInitialize is started without awaiting, so this
      // method returns at once while the server rebuilds.
      root.CancelTask();
      _ = PostInitialize(root, root.Token);
    }

    return Task.CompletedTask;
  }
}
