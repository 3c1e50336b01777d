/*
 * Builds a device tree for an alarm panel and keeps a live API object attached to its root node.
 * DownloadConfiguration reads the panel configuration through the root's API and streams units as
 * (parent uid, unit) pairs. Objects come first, then groups under their objects and zones under
 * their groups, followed by outputs, expanders, doors and LCDs directly under the root.
 * PerformAction forwards actions for a fixed set of unit types to that API. PostInitialize and
 * root-level setting changes tear down the current API and build a fresh one. Setting changes on
 * child nodes are forwarded to the existing API instead.
 */
using dralaria.driver.satel2.module.consts;
using dralaria.driver.satel2.module.interfaces;
using dralaria.driver.satel2.module.api;
using dralaria.driver.satel2.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Text;

namespace dralaria.driver.satel2.module.service;

internal class Satel2Driver : Driver<ISatel2Api>
{
  /// <summary>
  /// Kept so that each rebuild in setup can create a fresh logger for the new Satel2Api instance.
  /// </summary>
  private readonly ILoggerFactory _loggerFactory;
  private readonly IFactory _factory;
  private readonly IUidGenerator<IUnit> _uidGenerator;

  public override string Brand => "Satel";
  public override string Model => "Panel";
  public override string Version => "1.0.0";
  public override string AsmName => "dralaria.driver.satel2";
  public override string ServiceOwner => "SATEL2";

  public Satel2Driver(ILoggerFactory loggerFactory,
    IMediator mediator,
    IStringLocalizer<Satel2Driver> stringLocalizer,
    IFactory factory,
    IUidGenerator<IUnit> uidGenerator
  ) : base(loggerFactory.CreateLogger<Satel2Driver>(), mediator, stringLocalizer) {
    // Registers the code-pages provider process-wide, so code-page encodings outside the runtime's
    // built-in set can be resolved through Encoding afterwards.
    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

    _loggerFactory = loggerFactory;
    _factory = factory;
    _uidGenerator = uidGenerator;
  }

  protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
    RootNode<ISatel2Api> root,
    IUnit unit,
    [System.Runtime.CompilerServices.EnumeratorCancellation]
    CancellationToken token
  ) {
    // The root is yielded with an empty parent uid before the API is checked, so consumers receive
    // it even if reading the configuration then throws.
    yield return ("", root);

    if (root.DeviceLogic == null) {
      throw new CoreException("Api is null", CoreError.InvalidOperation);
    }

    var config = await root.DeviceLogic.ReadConfiguration(token);

    if (config == null) {
      throw new InvalidOperationException("Failed to obtain configuration");
    }

    var objs = new Dictionary<ushort, string>();

    // An object is emitted only if some group refers to it through Item2. For example, objects 1
    // and 2 with groups pointing only at 1 yield object 1 alone.
    foreach (var kvp in config.Objects) {
      if (!config.Groups.Values.Any(t => t.Item2 == kvp.Key)) {
        continue;
      }

      // Panel numbering is one-based while "_number" is stored zero-based, so key 1 becomes 0.
      var obj = await ConstructUnit(root.Uid, "SATEL2_OBJECT", kvp.Value,
        new Dictionary<string, object?> { { "_number", kvp.Key - 1 } },
        root);

      objs[kvp.Key] = obj.Uid;
      yield return (root.Uid, obj);
    }

    var grps = new Dictionary<ushort, string>();

    foreach (var kvp in config.Groups) {
      // If a group's Item2 is not a key in config.Objects, it has no entry in objs and this
      // indexer throws KeyNotFoundException.
      var objectUid = objs[(ushort)kvp.Value.Item2];

      var grp = await ConstructUnit(objectUid, "SATEL2_GROUP", kvp.Value.Item1,
        new Dictionary<string, object?> { { "_number", kvp.Key - 1 }, { "type", kvp.Value.Item3 } },
        root);

      grps[kvp.Key] = grp.Uid;
      yield return (objectUid, grp);
    }

    foreach (var kvp in config.Zones) {
      // Zones are parented to the group unit named by Item2, so every group must already be in
      // grps. A missing one throws here.
      var objectUid = grps[(ushort)kvp.Value.Item2];

      var zone = await ConstructUnit(objectUid, "SATEL2_ZONE", kvp.Value.Item1,
        new Dictionary<string, object?> {
          { "_number", kvp.Key - 1 },
          { "type", kvp.Value.Item3 },
          { "marker", kvp.Value.Item4 }
        },
        root);

      yield return (objectUid, zone);
    }

    foreach (var kvp in config.Outputs) {
      // Outputs, expanders, doors and LCDs are not tied to objects or groups and hang directly
      // under the root.
      var objectUid = root.Uid;

      var relay = await ConstructUnit(objectUid, "SATEL2_RELAY", kvp.Value.Item1,
        new Dictionary<string, object?> {
          { "_number", kvp.Key - 1 },
          { "type", kvp.Value.Item2 },
          { "marker", kvp.Value.Item3 }
        },
        root);

      yield return (objectUid, relay);
    }

    foreach (var kvp in config.Expanders) {
      var objectUid = root.Uid;

      // Unlike the other unit kinds, expanders keep the raw key as "_number" without subtracting
      // one, so key 3 stays 3. LCDs do the same.
      var expander = await ConstructUnit(root.Uid, "SATEL2_EXPANDER", kvp.Value.Item1,
        new Dictionary<string, object?> {
          { "_number", (int)kvp.Key },
          { "type", kvp.Value.Item2 },
          { "marker", kvp.Value.Item3 }
        },
        root);

      yield return (objectUid, expander);
    }

    foreach (var kvp in config.Doors) {
      var objectUid = root.Uid;

      var door = await ConstructUnit(root.Uid, "SATEL2_DOOR", kvp.Value.Item1,
        new Dictionary<string, object?> {
          { "_number", kvp.Key - 1 },
          { "marker", kvp.Value.Item2 }
        },
        root);

      yield return (objectUid, door);
    }

    foreach (var kvp in config.LCDs) {
      var objectUid = root.Uid;

      var lcd = await ConstructUnit(root.Uid, "SATEL2_LCD", kvp.Value.Item1,
        new Dictionary<string, object?> {
          { "_number", (int)kvp.Key },
          { "type", kvp.Value.Item2 },
          { "marker", kvp.Value.Item3 }
        },
        root);

      yield return (objectUid, lcd);
    }
  }

  protected override async Task<IMessage> PerformAction(RootNode<ISatel2Api> root, IUnit unit, IAction action,
    CancellationToken token
  ) {
    if (root.DeviceLogic == null) {
      throw new InvalidOperationException("Device is not set up properly");
    }

    // Only the root and group, relay, zone and door units reach the device. Objects, expanders,
    // LCDs and any other type throw.
    switch (unit.InternalType) {
      case "SATEL2":
      case var type when type == "SATEL2_GROUP" || type == "SATEL2_RELAY" || type == "SATEL2_ZONE" || type == "SATEL2_DOOR":
        return await root.DeviceLogic.ExecuteCommand(unit, action, token);

      default:
        throw new InvalidOperationException("Unknown action source");
    }
  }

  protected override async ValueTask PostInitialize(RootNode<ISatel2Api> root, CancellationToken token) {
    Logger.LogInformation(DriverConst.LogID, "PostInitialize call");
    // Failures are logged rather than rethrown, so a panel that cannot be set up does not fail
    // initialization. Cancellation is logged only at trace level.
    try {
      await setup(root, null, token);
    }
    catch (OperationCanceledException ex) {
      Logger.LogTrace(DriverConst.LogID, "OperationCanceledException: {0}", ex);
    }
    catch (Exception ex) {
      Logger.LogError(DriverConst.LogID, "PostInitialize error: {0}", ex);
    }
  }

  protected override async Task UpdateSettings(RootNode<ISatel2Api> rootNode, IUnit node, ISettings settings,
    IDictionary<string, (object oldVal, object newVal)> dictionary, CancellationToken token
  ) {
    // A change on the root rebuilds the whole API with the new settings. A change on any other
    // node is passed to the running API.
    if (node is RootNode<ISatel2Api>) {
      await setup(rootNode, settings, token);
    }
    else {
      await updateNode(rootNode, node, token);
    }
  }

  private async ValueTask setup(RootNode<ISatel2Api> root, ISettings? settings, CancellationToken token) {
    // The previous API is disposed before its replacement is created and installed.
    if (root.DeviceLogic != null) {
      await root.DeviceLogic.DisposeAsync();
    }
    
    // When settings is null, as from PostInitialize, nothing is copied and the settings already on
    // the root are used.
    foreach (var key in settings?.Names ?? []) {
      root.Settings.Set(key, settings?[key]);
    }

    var logger = _loggerFactory.CreateLogger<Satel2Api>();
    ISatel2Api device = new Satel2Api(root, Localizer, _factory, logger);
    // The API is attached to the root before Start runs.
    await root.SetupApi(device);
    await device.Start(token);
  }

  private async Task updateNode(RootNode<ISatel2Api> rootNode, IUnit node, CancellationToken token) {
    // Without an API there is nothing to update, so child setting changes are dropped until setup
    // has run.
    if (rootNode.DeviceLogic == null) {
      return;
    }

    await rootNode.DeviceLogic.UpdateChildSettings(node, token);
  }
}
