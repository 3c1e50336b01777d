/*
 * Turns a message into a tree node by its SourceType, which picks both the node class and the unit
 * type passed to it. Several source types share a class but differ in unit type. For example,
 * three radio entries all become StrelecObjectWithLAddress, as DEVICE, Relay or Input. Only the
 * segment node receives the database context factory, and an unknown source type ends with an
 * exception.
 */
using System;
using dralaria.driver.strelec.module;
using Microsoft.EntityFrameworkCore;
using RunModule.talnemex_run.Devices;
using SharpUtils;

namespace RunModule.talnemex_run;

internal static class Program {
  /// <summary>
  /// SourceType is matched by exact string comparison, and a null value matches no case, so it
  /// reaches the default and throws. StrelecStateMachine chooses alarm rules by these node classes,
  /// so changing a mapping here can change how a unit's states are leveled if that unit is handled
  /// by it.
  /// </summary>
  internal static TreeBase createDelegate(DRAREREX.Misc.Msg msg, IDbContextFactory<StrelecContext> strelecContext) {
    switch (msg.SourceType) {
    case "TALNEMEX_SEGMENT":
      // This is the only branch that passes the context factory on. The other nodes are built from
      // the message and unit type alone.
      return new StrelecSegment(msg, dralaria.primitives.consts.UnitType.Area, strelecContext);
    case "TALNEMEX_LOCAL_GROUP_PART":
      return new StrelecGroupPartitions(msg, dralaria.primitives.consts.UnitType.GroupArea);
    case "TALNEMEX_RROP_I":
      return new StrelecDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_RROP_PARTITION":
      return new StrelecLocalPartition(msg, dralaria.primitives.consts.UnitType.Area);
    case "TALNEMEX_RROP_RADIO":
      return new StrelecObjectWithLAddress(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_RROP_RADIO_RELAY":
      return new StrelecObjectWithLAddress(msg, dralaria.primitives.consts.UnitType.Relay);
    case "TALNEMEX_RROP_RADIO_INPUT":
      return new StrelecObjectWithLAddress(msg, dralaria.primitives.consts.UnitType.Input);
    case "TALNEMEX_RADIO_DEVICE":
      return new StrelecRadioDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_IO_RADIO_DEVICE":
      return new StrelecIORadioDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_IO_RADIO_DEVICE_INPUT":
      return new StrelecObjectWithLAddress(msg, dralaria.primitives.consts.UnitType.Input);
    case "TALNEMEX_BSL240_I":
      return new StrelecDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_BSL240_I_PARTITION":
      return new StrelecLocalPartition(msg, dralaria.primitives.consts.UnitType.Area);
    case "TALNEMEX_BSL240_I_DEVICE":
      return new StrelecLineDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_IO_DEVICE":
      return new StrelecDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_IO_DEVICE_PARTITION":
      return new StrelecLocalPartition(msg, dralaria.primitives.consts.UnitType.Area);
    case "TALNEMEX_IO_DEVICE_RELAY":
      return new StrelecObjectWithLAddress(msg, dralaria.primitives.consts.UnitType.Relay);
    case "TALNEMEX_IO_DEVICE_INPUT":
      return new StrelecObjectWithLAddress(msg, dralaria.primitives.consts.UnitType.Input);
    case "TALNEMEX_DEVICE":
      return new StrelecDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    case "TALNEMEX_PARTITION":
      return new StrelecPartition(msg, dralaria.primitives.consts.UnitType.Area);
    case "TALNEMEX_GROUP_OUTPUTS":
      return new StrelecGroupOutputs(msg, dralaria.primitives.consts.UnitType.Output);
    case "TALNEMEX_LOCAL_USER":
      return new StrelecUser(msg, dralaria.primitives.consts.UnitType.USER);
    case "TALNEMEX_GLOBAL_GROUP_PART":
      return new StrelecGroupPartitions(msg, dralaria.primitives.consts.UnitType.GroupArea);
    case "TALNEMEX_USER":
      return new StrelecUser(msg, dralaria.primitives.consts.UnitType.USER);
    case "TALNEMEX_RR_I_PRO":
      return new StrelecDevice(msg, dralaria.primitives.consts.UnitType.DEVICE);
    // The Pro variants below are built with unit type Input, unlike the plain device entries,
    // which use DEVICE.
    case "TALNEMEX_INOUT_PRO":
      return new StrelecRadioInOutPro(msg, dralaria.primitives.consts.UnitType.Input);
    // Three source types share StrelecRadioDevicePro with Input, so all of them are judged by the
    // device alarm list.
    case "TALNEMEX_BRACELETE_PRO":
      return new StrelecRadioDevicePro(msg, dralaria.primitives.consts.UnitType.Input);
    case "TALNEMEX_RADIO_DEVICE_PRO":
      return new StrelecRadioDevicePro(msg, dralaria.primitives.consts.UnitType.Input);
    case "TALNEMEX_RADIO_DEVICE_RR_PRO":
      return new StrelecRadioDevicePro(msg, dralaria.primitives.consts.UnitType.Input);
    // Any unlisted source type lands here and throws, so a new kind of hardware must be added as
    // its own case before messages for it arrive.
    default:
      throw new InvalidOperationException("Bad tree structure");
    }
  }
}
