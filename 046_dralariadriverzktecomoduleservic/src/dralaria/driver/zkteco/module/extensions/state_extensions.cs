/*
 * Manages the state lists of a unit and its descendants: initial unknown states, reset, connection
 * toggles and alarm clearing. Every helper writes through ListCurrentStates.Update, whose boolean
 * result signals whether anything changed.
 */
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.zkteco.module.extensions
{
	public static class state_extensions
	{
		internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer)
		{
			return Array.Empty<IState>().Concat(getInitialState(unit, localizer).ToArray());
		}

		/// <summary>
		/// Recursively marks the unit ST_UNKNOWN as active, then prepends each child's subtree
		/// list, so descendants come before their parent in the result.
		/// </summary>
		private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer)
		{
			var list = Array.Empty<IState>() as IEnumerable<IState>;

			var state = unit.CreateState("ST_UNKNOWN", localizer["ST_UNKNOWN".ToLower()], true);
			unit.ListCurrentStates.Update(state);
			list = list.Append(state);

			foreach (var child in unit.GetChildren())
				list = getInitialState(child, localizer).Concat(list);

			return list;
		}

		internal static void ResetStates(this IUnit unit)
		{
			// Each active state is rewritten as inactive, keeping its name and friendly name.
			foreach (var state in unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive))
			{
				var s = unit.CreateState(state.State, state.FriendlyName, false);
				unit.ListCurrentStates.Update(s);
			}
		}

		internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer)
		{
			// The non-short-circuit | makes all three updates run even after one reports a change;
			// the result is true if any of them changed.
			return unit.ListCurrentStates.Update(unit.CreateState(
					"ST_DISCONNECTED", localizer["ST_DISCONNECTED".ToLower()], false)) |
				unit.ListCurrentStates.Update(unit.CreateState(
					"ST_UNKNOWN", localizer["ST_UNKNOWN".ToLower()], false)) |
				unit.ListCurrentStates.Update(unit.CreateState(
					"ST_CONNECTED", localizer["ST_CONNECTED".ToLower()], true));
		}

		internal static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer)
		{
			return unit.ListCurrentStates.Update(unit.CreateState(
					"ST_DISCONNECTED", localizer["ST_DISCONNECTED".ToLower()], true)) |
				unit.ListCurrentStates.Update(unit.CreateState(
					"ST_UNKNOWN", localizer["ST_UNKNOWN".ToLower()], false)) |
				unit.ListCurrentStates.Update(unit.CreateState(
					"ST_CONNECTED", localizer["ST_CONNECTED".ToLower()], false));
		}

		/// <summary>
		/// Writes each of the eight listed alarm states as inactive and returns nothing.
		/// </summary>
		internal static void HandleAlarm(this IUnit unit, IStringLocalizer localizer)
		{
			var states = new[]
			{
				"ST_ACCIDENTAL_DOOR_OPENING", "ST_TAMPER",
				"ST_DURESS_PASSWORD", "ST_DURESS_FINGERPRINT",
				"ST_DOOR_SENSOR_TIMEOUT", "ST_MAIN_POWER_FAILURE",
				"ST_BATTERY_POWER_FAILURE", "ST_READER_DISASSEMBLY"
			};

			foreach (var state in states)
			{
				var st = unit.CreateState(state, localizer[state.ToLower()], false);
				unit.ListCurrentStates.Update(st);
			}
		}
	}
}
