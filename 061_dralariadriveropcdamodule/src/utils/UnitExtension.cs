/*
 * Manages unit states. It builds localized states and events and applies a new state to a unit's
 * current state list, reporting whether anything changed. The SetState overloads all end in the
 * three-argument form, which returns a StateUpdate holding the changed flag, the state list and
 * the event. SetInitState uses it to give the root IDLE, servers DISCONNECTED, groups DISABLED and
 * every other unit UNKNOWN.
 */
using dralaria.primitives.extension;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.interfaces.units;

using Microsoft.Extensions.Localization;
#pragma warning disable IDE0046 // Преобразовать в условное выражение

namespace dralaria.driver.opc.da.module.utils
{
	internal static class UnitExtension
	{
		/// <summary>
		/// The "nothing changed" result: flag false, the unit's current states, and a blank event
		/// built from two empty strings.
		/// </summary>
		internal static StateUpdate GetDefaultStateUpdate(this IUnit unit) =>
			new(
				false,
				unit.ListCurrentStates,
				unit.CreateEvent("", ""));

		/// <summary>
		/// Defaults: the alarm level comes from GetAlarmLevel, the time is local DateTime.Now
		/// rather than UTC, and the state is active.
		/// </summary>
		internal static IState CreateLocalizedState(this IUnit unit, string state, IStringLocalizer localizer, AlarmLevel? level = null, string description = "", DateTime? wasOccurred = null, bool isActive = true)
			=> unit.CreateState(
				state,
				localizer.GetStateLocalization(unit, state),
				isActive,
				description,
				wasOccurred ?? DateTime.Now,
				level ?? GetAlarmLevel(state));

		/// <summary>
		/// Without settings, the event gets a new empty IxrarenSettings.
		/// </summary>
		internal static IEvent CreateLocalizedEvent(this IUnit unit, string @event, IStringLocalizer localizer, string description = "", DateTime? wasOccured = null, ISettings? settings = null)
			=> unit.CreateEvent(
				@event,
				localizer.GetEventLocalization(unit, @event),
				description,
				settings ?? new IxrarenSettings<object>(),
				wasOccured ?? DateTime.Now);

		/// <summary>
		/// True only when every named state is active on the unit; with no states passed, All
		/// returns true.
		/// </summary>
		internal static bool IsActiveStates(this IUnit unit, params string[] states)
			=> states.All(state => unit.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == state));

		internal static IEnumerable<IIxrarenModel> SetInitState(this IUnit unit, IStringLocalizer localizer)
		{
			StateUpdate stateUpdate;
			if (unit.Type == UnitType.Root)
			{
				stateUpdate = unit.SetState("IDLE", localizer);
			}
			else
			{
				string state;
				if (unit is IServer) 			state = "DISCONNECTED";
				else if (unit is IGroup) 		state = "DISABLED";
				else 							state = "UNKNOWN";

				stateUpdate = unit.SetState(state, localizer);
			}

			// Yields the states and the event only when the state actually changed, so a unit
			// already in its initial state produces nothing.
			if (stateUpdate.Changed)
			{
				yield return stateUpdate.States;
				yield return stateUpdate.Event;
			}
		}

		/// <summary>
		/// An iterator: no unit's state is set until the caller enumerates the result, and each
		/// node is initialized as the enumeration reaches it.
		/// </summary>
		internal static IEnumerable<IIxrarenModel> SetInitStates(this IUnit unit, IStringLocalizer localizer)
		{
			foreach (var node in unit.GetNodes())
				foreach(var m in node.SetInitState(localizer))
					yield return m;
		}

		/// <summary>
		/// The event name equals the state name, so a move to ALARM raises an ALARM event with its
		/// localized title.
		/// </summary>
		internal static StateUpdate SetState(this IUnit unit, string state, IStringLocalizer localizer)
			=> unit.SetState(
					unit.CreateLocalizedState(state, localizer),
					unit.CreateLocalizedEvent(state, localizer),
					localizer);

		internal static StateUpdate SetState(this IUnit unit, IState state, IStringLocalizer localizer)
			=> unit.SetState(
					state,
					unit.CreateLocalizedEvent(state.State, localizer),
					localizer);

		internal static StateUpdate SetState(this IUnit unit, IState state, IEvent @event, IStringLocalizer localizer)
		{
			// Re-entering a state that is already active does nothing: the default update with
			// Changed false is returned and the event is dropped.
			if (unit.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == state.State))
				return unit.GetDefaultStateUpdate();

			bool updated;
			// The root keeps a single active state: every other active state is rewritten as
			// inactive before the new one is applied. For example, a root leaving IDLE first gets
			// IDLE marked inactive.
			if (unit.Type == UnitType.Root)
			{
				foreach (var oldState in unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive && x.State != state.State))
					unit.ListCurrentStates.Update(unit.CreateLocalizedState(oldState.State, localizer, isActive: false));
			}

			updated = unit.ListCurrentStates.Update(state);

			// The event is passed back only when Update reports a change; otherwise the caller
			// gets the default update.
			return !updated ? unit.GetDefaultStateUpdate() 
							: new(updated, unit.ListCurrentStates, @event);
		}

		/// <summary>
		/// ALARM and DISCONNECTED map to Failure, and every other state maps to Normal.
		/// </summary>
		internal static AlarmLevel GetAlarmLevel(string state)
			=> state switch
			{
				"ALARM" => AlarmLevel.Failure,
				"DISCONNECTED" => AlarmLevel.Failure,
				_ => AlarmLevel.Normal
			};
	}
}
