/*
 * Turns a requested action name for a unit in a RootNode tree into a PunktirCommand. CreateCommand
 * finds the unit's segment id, its parent node and a parent type string read from settings. It
 * then passes the action through IsSupportedCommand, which checks the unit's InternalType and the
 * parent type. Only after that check does CreatePunktirCommand pick the command code and decide
 * which ids fill the address slots. Both switches list the same fifteen actions, so a new action
 * has to be added to each.
 */
using dralaria.lib.driver.abstraction;
using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.consts;
using dralaria.primitives.poco.interfaces;
using System.Linq;

namespace dralaria.driver.punktir_a.module.models.extensions;

public static class CommandExtension
{
  /// <summary>
  /// Throws when the action is unknown or does not fit the unit's InternalType and parent type;
  /// otherwise returns a command whose first argument is the literal "action".
  /// </summary>
  public static PunktirCommand CreateCommand(this RootNode<IPunktirAApi> root, IUnit unit, string action)
  {
    var segmentId = unit.GetSegmentId(root);
    var parentId = unit.GetParentId(root);
    // The parent must match the id from GetParentId and also list this unit among its children; if
    // no node matches, parent is null and parentType becomes an empty string.
    var parent = root.GetNode(x =>
      x.GetId() == parentId
      && x.GetChildren().Any(u => u == unit));
    // Under a controller the type comes from the parent's settings, while a unit directly under a
    // controller line reads its own, which is how SET_REMOTE_CONTROL checks a controller's own
    // type; anything else gives an empty string that no parent-type check accepts.
    var parentType = parent?.InternalType switch
    {
      "AX_PUNKTIR_A_CONTROLLER" => parent.Settings.Get("param_string_item_type", ""),
      "AX_PUNKTIR_A_CONTROLLER_LINE" => unit.Settings.Get("param_string_item_type", ""),
      _ => ""
    };

    // This check has to run first, because CreatePunktirCommand never looks at the unit type and
    // reads the parent's id for IO module and relay actions.
    if (!IsSupportedCommand(unit, parentType, action))
      throw new Exception("Not supported command");

    return CreatePunktirCommand(action, segmentId, parentType, unit, parent!);
  }

  private static PunktirCommand CreatePunktirCommand(
    string actionId,
    long segmentId,
    string parentType,
    IUnit unit,
    IUnit parent)
  {
    switch (actionId)
    {
      case "ACTION_ARM_SENSOR_GROUP":
        return CreateSensorGroupCommand(
          "action", segmentId,
          CommandConsts.ARM_SENSOR);
      case "ACTION_DISARM_SENSOR_GROUP":
        return CreateSensorGroupCommand(
          "action", segmentId,
          CommandConsts.DISARM_SENSOR);
      case "ACTION_ARM_SENSOR":
        return CreateSensorCommand(
          "action", segmentId,
          CommandConsts.ARM_SENSOR, unit.GetId());
      case "ACTION_DISARM_SENSOR":
        return CreateSensorCommand(
          "action", segmentId,
          CommandConsts.DISARM_SENSOR, unit.GetId());
      case "ACTION_ARM_IO_MODULE_GROUP":
        return CreateIoModuleGroupCommand(
          "action", segmentId,
          CommandConsts.ARM_MVA_INPUT);
      case "ACTION_DISARM_IO_MODULE_GROUP":
        return CreateIoModuleGroupCommand(
          "action", segmentId,
          CommandConsts.DISARM_MVA_INPUT);
      case "ACTION_ARM_IO_MODULE":
        return CreateIoModuleCommand(
          "action", segmentId,
          CommandConsts.ARM_MVA_INPUT, parent.GetId(), unit.GetId());
      case "ACTION_DISARM_IO_MODULE":
        return CreateIoModuleCommand(
          "action", segmentId,
          CommandConsts.DISARM_MVA_INPUT, parent.GetId(), unit.GetId());
      // Type param_string_item_type_1 gives the MVA relay code with the parent id and a null unit
      // slot; param_string_item_type_3, the only other accepted type, gives the RMU code with both
      // ids, e.g. an output under a type_3 controller yields ON_RMU_RELAY, parent id, unit id.
      case "ACTION_ON_RELAY":
        return CreateRelayCommand(
          "action", segmentId,
          parentType == "param_string_item_type_1"
            ? CommandConsts.ON_MVA_RELAY
            : CommandConsts.ON_RMU_RELAY, parent.GetId(),
          parentType == "param_string_item_type_1" ? null : unit.GetId(), null);
      case "ACTION_OFF_RELAY":
        return CreateRelayCommand(
          "action", segmentId,
          parentType == "param_string_item_type_1"
            ? CommandConsts.OFF_MVA_RELAY
            : CommandConsts.OFF_RMU_RELAY, parent.GetId(),
          parentType == "param_string_item_type_1" ? null : unit.GetId(), null);
      // The line-wide form uses the same MVA relay codes as a single type_1 relay, but leaves
      // every address slot null.
      case "ACTION_ON_ALL_IO_MODULE_RELAY":
        return CreateIoModuleRelayCommand(
          "action", segmentId,
          CommandConsts.ON_MVA_RELAY);
      case "ACTION_OFF_ALL_IO_MODULE_RELAY":
        return CreateIoModuleRelayCommand(
          "action", segmentId,
          CommandConsts.OFF_MVA_RELAY);
      case "ACTION_SET_AUTO_MODE":
        return CreateModeCommand(
          "action", segmentId,
          CommandConsts.SET_AUTO_MODE, unit.GetId());
      case "ACTION_SET_MANUAL_MODE":
        return CreateModeCommand(
          "action", segmentId,
          CommandConsts.SET_MANUAL_MODE, unit.GetId());
      case "ACTION_SET_REMOTE_CONTROL":
        return CreateModeCommand(
          "action", segmentId,
          CommandConsts.SET_DISTANCE_CONTROL, unit.GetId());
      // Reached only if this switch and IsSupportedCommand stop listing the same actions, since
      // unknown actions are rejected before this call.
      default:
        throw new Exception();
    }
  }

  /// <summary>
  /// Each helper passes six positional arguments: the action text, segment id, command code and
  /// three nullable slots; group and line-wide commands leave all three slots null.
  /// </summary>
  private static PunktirCommand CreateSensorGroupCommand(string action, long segmentId, int commandType) =>
    new(action, segmentId, commandType, null, null, null);

  /// <summary>
  /// Sensor and mode commands put the unit's own id in the first slot, where IO module and relay
  /// commands put the parent id.
  /// </summary>
  private static PunktirCommand CreateSensorCommand(string action, long segmentId, int commandType, long unitId) =>
    new(action, segmentId, commandType, unitId, null, null);

  private static PunktirCommand CreateIoModuleGroupCommand(string action, long segmentId, int commandType) =>
    new(action, segmentId, commandType, null, null, null);

  private static PunktirCommand CreateIoModuleCommand(
    string action,
    long segmentId,
    int commandType,
    long parentId,
    long unitId) =>
    new(action, segmentId, commandType, parentId, unitId, null);

  private static PunktirCommand CreateRelayCommand(
    string action,
    long segmentId,
    int commandType,
    long parentId,
    long? unitId,
    int? count) =>
    new(action, segmentId, commandType, parentId, unitId, count);

  private static PunktirCommand CreateIoModuleRelayCommand(string action, long segmentId, int commandType) =>
    new(action, segmentId, commandType, null, null, null);

  private static PunktirCommand CreateModeCommand(string action, long segmentId, int commandType, long unitId) =>
    new(action, segmentId, commandType, unitId, null, null);

  /// <summary>
  /// True when ItemAddr is null and Action is either MVA relay code; type_1 relay commands and
  /// line-wide relay commands are both built with these codes and a null fifth argument.
  /// </summary>
  internal static bool IsMvaRelayGroupCommand(this PunktirCommand command)
  {
    return command.ItemAddr == null &&
           command.Action is CommandConsts.ON_MVA_RELAY or CommandConsts.OFF_MVA_RELAY;
  }

  private static bool IsSupportedCommand(IUnit unit, string parentType, string command)
  {
    // Each action accepts exactly one InternalType; IO module actions also need parent type
    // param_string_item_type_1, relay actions type_1 or type_3, and SET_REMOTE_CONTROL type_0,
    // while unknown actions return false.
    return command switch
    {
      "ACTION_ARM_SENSOR_GROUP" => unit.InternalType
        .Equals("AX_PUNKTIR_A_SENSOR_LINE"),
      "ACTION_DISARM_SENSOR_GROUP" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_SENSOR_LINE"),
      "ACTION_ARM_SENSOR" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_SENSOR"),
      "ACTION_DISARM_SENSOR" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_SENSOR"),
      "ACTION_ARM_IO_MODULE_GROUP" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_CONTROLLER_LINE"),
      "ACTION_DISARM_IO_MODULE_GROUP" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_CONTROLLER_LINE"),
      "ACTION_ARM_IO_MODULE" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_INPUT") && parentType.Equals("param_string_item_type_1"),
      "ACTION_DISARM_IO_MODULE" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_INPUT") && parentType.Equals("param_string_item_type_1"),
      "ACTION_ON_RELAY" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_OUTPUT")
       && (parentType.Equals("param_string_item_type_1")
           || parentType.Equals("param_string_item_type_3")),
      "ACTION_OFF_RELAY" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_OUTPUT")
       && (parentType.Equals("param_string_item_type_1")
           || parentType.Equals("param_string_item_type_3")),
      "ACTION_ON_ALL_IO_MODULE_RELAY" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_CONTROLLER_LINE"),
      "ACTION_OFF_ALL_IO_MODULE_RELAY" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_CONTROLLER_LINE"),
      "ACTION_SET_AUTO_MODE" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_SCP_MODULE"),
      "ACTION_SET_MANUAL_MODE" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_SCP_MODULE"),
      "ACTION_SET_REMOTE_CONTROL" => unit.InternalType.Equals(
        "AX_PUNKTIR_A_CONTROLLER") && parentType.Equals("param_string_item_type_0"),
      _ => false
    };
  }
}
