/*
 * Feeds status strings through the evaluator that StatusEvaluator.Create picks for each unit type,
 * and records the states and events that result. Each character position is a flag, with '-'
 * meaning unset. Events are worked out against the status held before the update, so the order in
 * which strings are fed matters within one evaluator.
 */
using dralaria.driver.risco.module;
using dralaria.driver.risco.module.logic;
using dralaria.primitives.consts;
using dralaria.primitives.poco;

/// <summary>
/// How status strings become states and events, per unit type.
/// </summary>
public class StatusEvaluatorTests
{
  /// <summary>
  /// Only the type argument varies; the uid, name and UnitType stay fixed.
  /// </summary>
  static IStatusEvaluator evaluator(string type) => StatusEvaluator.Create(new IxrarenUnit("u", type, "u", UnitType.Sensor));

  /// <summary>
  /// Gives "states / events" after the status.
  /// </summary>
  static string feed(IStatusEvaluator e, string status)
  {
    // Events are taken before UpdateState, so they describe the change from the previous status;
    // leaving READY, ARMED and ALARM all at once yields the three N_ events.
    var events = e.EvaluateEvents(status).ToArray();
    e.UpdateState(status);
    return $"{string.Join(",", e.State)} / {string.Join(",", events)}";
  }

  [Fact]
  public void Partition_keeps_the_highest_group_and_never_reports_exist()
  {
    var part = evaluator(Const.TYPE_PART);
    Assert.Equal("READY / READY", feed(part, "ER--"));
    Assert.Equal("ARMED / ARMED", feed(part, "ERA-"));
    Assert.Equal("ALARM / ALARM", feed(part, "ERAa"));
    Assert.Equal("NOT_READY / N_READY,N_ARMED,N_ALARM", feed(part, "E---"));
    // Feeding the same status again changes nothing, so UpdateState returns false.
    Assert.False(part.UpdateState("E---"));
    // Only the state is checked for an all-unset status; its events are left unchecked.
    Assert.StartsWith("NOT_EXIST /", feed(part, "----"));
  }

  [Fact]
  public void Zone_is_disarmed_without_an_armed_or_excluded_state()
  {
    var zone = evaluator(Const.TYPE_ZONE);
    Assert.Equal("DISARMED / ", feed(zone, "----"));
    Assert.Equal("OPEN / OPEN", feed(zone, "-O--"));
    Assert.Equal("ALARM / ARMED,ALARM", feed(zone, "AO-a"));
    // Clearing armed and alarm while setting the third flag ends both and reports IGNORED.
    Assert.Equal("IGNORED / N_ARMED,IGNORED,N_ALARM", feed(zone, "-OY-"));
  }

  [Fact]
  public void Device_output_and_length_changes()
  {
    var device = evaluator(Const.TYPE_DEVICE);
    Assert.Equal("NORMAL / ", feed(device, "F--"));
    Assert.Equal("BATTERY,TAMPER / BATTERY,TAMPER", feed(device, "BX-"));
    // A one-character status is accepted as well; the flags from the longer status that are now
    // missing end as N_BATTERY and N_TAMPER.
    Assert.Equal("POWER / N_BATTERY,N_TAMPER,POWER", feed(device, "A"));

    var output = evaluator(Const.TYPE_OUTPUT);
    Assert.Equal("NOT_ACTIVE / ", feed(output, "-"));
    Assert.Equal("ACTIVE / ACTIVE", feed(output, "a"));

    Assert.Throws<NotImplementedException>(() => evaluator("OTHER"));
  }
}
