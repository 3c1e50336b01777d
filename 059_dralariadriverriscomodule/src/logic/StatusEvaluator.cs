/*
 * Turns a panel status string, one character per flag, into named states and change events for
 * devices, parts, zones and outputs. The factory at the end picks an evaluator from the unit's
 * internal type. Each evaluator keeps the last status string and state array. EvaluateEvents
 * compares a new string with the stored one without changing it, while UpdateState stores the
 * string and recomputes State. Events must be enumerated before UpdateState is called, because the
 * iterator runs lazily and reads the stored status only when it is enumerated.
 */
namespace dralaria.driver.risco.module.logic;

using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

internal abstract class CommonStatusEvaluator : IStatusEvaluator {

	/// <summary>
	/// Last string passed to UpdateState; while it is null, EvaluateEvents compares against an
	/// all-dash string of the new length, so every set flag is reported as begun.
	/// </summary>
	protected string _status;

	public virtual string DefaultState { get; } = "UNKNOWN";

	/// <summary>
	/// Null until the first UpdateState; afterwards it holds the evaluated state names.
	/// </summary>
	public string[] State { get; private set; } = null;

	public IEnumerable<string> EvaluateEvents (string newStatus) {
		if (string.IsNullOrWhiteSpace(newStatus)) yield break;

		string status = this._status ?? new string('-', newStatus.Length);

		IEnumerable<string> prevState = State ?? status.Select(statusToState).Where(s => s != null);
		IEnumerable<string> newState = newStatus.Select(statusToState).Where(s => s != null);

		// A length change rules out comparing position by position, so every previous state is
		// reported as ended with an "N_" prefix and every new state as begun.
		if (newStatus.Length != status.Length) {
			foreach (string s in prevState) {
				yield return "N_" + s;
			}
			foreach (string s in newState) {
				yield return s;
			}

		} else {
			for (int i = 0; i < newStatus.Length; i++) {
				if (status[i] != newStatus[i]) {
					// A position that becomes set, or changes to another flag, reports the new
					// flag; a position that goes back to '-' reports the old flag as ended. For
					// example, "-a" to "a-" under the base mapping yields "ALARM" and then
					// "N_ALARM".
					if (status[i] == '-' || newStatus[i] != '-') {
						string se = statusToState(newStatus[i]);
						if (se != null && checkEventAllowed(se)) {
							yield return se;
						}
					} else {
						string sd = statusToState(status[i]);
						if (sd != null && checkEventAllowed(sd)) {
							yield return "N_" + sd;
						}
					}
				}
			}
		}
	}

	public bool UpdateState (string newStatus) {
		// An identical string, including null after null, returns false and leaves State
		// untouched.
		if (newStatus == this._status) return false;

		this._status = newStatus;

		string[] existingState = this.State
			, newState = newStatus?
				.Select(statusToState)
				.Where(s => !string.IsNullOrWhiteSpace(s))
				.ToArray();

		newState = this.evaluateNewState(newState);

		// Returns true on the first call, or when the new array differs from the old one in
		// content or order.
		if (existingState == null || !newState.SequenceEqual(existingState)) {
			this.State = newState;
			return true;
		}

		return false;
	}

	/// <summary>
	/// A null list comes from a null status string and becomes the single DefaultState.
	/// </summary>
	protected virtual string[] evaluateNewState (IEnumerable<string> newState) {
		if (newState == null)
			newState = [ this.DefaultState ];

		return [.. newState];
	}

	protected virtual string statusToState (char status) =>
		(status)
			switch {
				'-' => null,
				'a' => "ALARM",
				_ => status.ToString()
			};

	protected virtual bool checkEventAllowed (string evt) => true;
}

internal class DeviceStatusEvaluator : CommonStatusEvaluator {

	public override string DefaultState { get; } = "DISCONNECTED";

	/// <summary>
	/// An empty or null list becomes "NORMAL", so a device with no flags set still has one state.
	/// </summary>
	protected override string[] evaluateNewState (IEnumerable<string> newState) {
		if (newState == null || !newState.Any())
			newState = new string[] { "NORMAL" };

		return base.evaluateNewState(newState);
	}

	protected override string statusToState (char status) =>
		(status)
			switch {
				'F' => null,	//FIREMAN - not used
				'S' => null,	//Service - use service mode instead

				'B' => "BATTERY",
				'A' => "POWER",
				'P' => "PHONE",
				'C' => "CLOCK",
				'D' => "DEFAULT_SW",
				'1' => "MS1",
				'2' => "MS2",
				'3' => "MS3",
				'X' => "TAMPER",
				'M' => "THREE_MIN_BYPASS",
				'W' => "WALK_TEST",
				'U' => "AUX",
				'R' => "RS485",
				'E' => "ANNUNCIATOR_FAULT",
				'Y' => "ANNUNCIATOR_TAMPER",
				'V' => "SERVICE_EXPIRED",
				'T' => "PAYMENT_EXPIRED",
				'Z' => "SERVICE_MODE",
				'Q' => "DUAL_PATH",
				_ => base.statusToState(status)
			};
}

internal class PartStatusEvaluator : CommonStatusEvaluator {

	/// <summary>
	/// Groups run from highest to lowest priority; only the states of the first group with any
	/// match are kept.
	/// </summary>
	private static readonly string[][] _stateGroupsByPriority = [
		["ALARM", "DURESS", "CODE", "FIRE", "PANIC", "MEDICAL"],
		["TROUBLE"],
		["OPEN_ALARM", "RESET", "NO_ACTIVITY"],
		["ARMED"],
		["ARMED_1", "ARMED_2", "ARMED_3", "ARMED_4"],
		["HOME"],
		["READY", "NOT_READY", "INVALID"]
	];

	protected override string[] evaluateNewState (IEnumerable<string> newState) {
		if (newState != null) {
			List<string> state = newState.ToList();

			// The 'E' flag is removed from the list. If it was absent, "NOT_EXIST" is added; if it
			// was present without 'R', "NOT_READY" is added. For "ERA" the list is [READY, ARMED],
			// and the ARMED group outranks the READY group, giving ["ARMED"].
			if (!state.Remove("EXIST")) state.Add("NOT_EXIST");
			else if (!state.Contains("READY")) state.Add("NOT_READY");

			// When no group matches, as with a lone "NOT_EXIST", the whole list is kept.
			newState = 
				_stateGroupsByPriority.Select(g => state.Intersect(g).ToList())
				.FirstOrDefault(sl => sl.Count > 0)
				?? state;
		}

		return base.evaluateNewState(newState);
	}

	protected override string statusToState (char status) =>
		(status)
			switch {
				'A' => "ARMED",
				'D' => "DURESS",
				'C' => "CODE",
				'P' => "PANIC",
				'F' => "FIRE",
				'M' => "MEDICAL",
				'H' => "HOME",
				'R' => "READY",
				'O' => "OPEN_ALARM",
				'E' => "EXIST",
				'S' => "RESET",
				'N' => "NO_ACTIVITY",
				'1' => "ARMED_1",
				'2' => "ARMED_2",
				'3' => "ARMED_3",
				'4' => "ARMED_4",
				'T' => "TROUBLE",
				'I' => "INVALID",
				_ => base.statusToState(status)
			};

	/// <summary>
	/// Changes of the existence flag produce no event.
	/// </summary>
	protected override bool checkEventAllowed (string evt) => evt != "EXIST";
}

internal class ZoneStatusEvaluator : CommonStatusEvaluator {

	private static readonly string[][] _stateGroupsByPriority = [
		["IGNORED"],
		["ALARM", "TAMPER", "LOST"],
		["OPEN"],
		["ARMED"],
		["TROUBLE", "BATTERY", "CONNECTION", "SOAK_TEST_TROUBLE"],
		["TWENTY_FOUR_HOUR", "NOT_USED", "DISARMED"]
	];

	private static readonly string[] _notArmedStates = ["ARMED", "TWENTY_FOUR_HOUR", "NOT_USED", "IGNORED", "INVALID"];

	protected override string[] evaluateNewState (IEnumerable<string> newState) {
		if (newState != null) {
			List<string> state = newState.ToList();

			// A zone with none of these states is disarmed; then the first group that matches wins.
			if (!state.Intersect(_notArmedStates).Any()) state.Add("DISARMED");

			// For "O" the list becomes [OPEN, DISARMED], and the OPEN group wins, giving ["OPEN"].
			// A lone "INVALID" matches no group and is kept as it is.
			newState =
				_stateGroupsByPriority.Select(g => state.Intersect(g).ToList())
				.FirstOrDefault(sl => sl.Count > 0)
				?? state;
		}

		return base.evaluateNewState(newState);
	}

	protected override string statusToState (char status) =>
		(status)
			switch {
				'A' => "ARMED",
				'T' => "TAMPER",
				'R' => "TROUBLE",
				'Y' => "IGNORED",
				'O' => "OPEN",
				'L' => "LOST",
				'B' => "BATTERY",
				'C' => "CONNECTION",
				'S' => "SOAK_TEST_TROUBLE",
				'H' => "TWENTY_FOUR_HOUR",
				'N' => "NOT_USED",
				'I' => "INVALID",
				_ => base.statusToState(status)
			};
}

internal class OutputStatusEvaluator : CommonStatusEvaluator {

	/// <summary>
	/// Here '-' maps to "NOT_ACTIVE" rather than null, so each unset position adds an entry to
	/// State. A per-position change from 'a' to '-' is still reported as "N_ACTIVE".
	/// </summary>
	protected override string statusToState (char status) =>
		(status)
			switch {
				'-' => "NOT_ACTIVE",
				'a' => "ACTIVE",
				_ => status.ToString()
			};
}

internal static class StatusEvaluator {

	/// <summary>
	/// A null unit or null internal type throws ArgumentNullException; an unlisted type throws
	/// NotImplementedException.
	/// </summary>
	internal static IStatusEvaluator Create (IUnit unit) =>
		(unit?.InternalType)
			switch {
				"AX_RISCO_DEVICE" => new DeviceStatusEvaluator(),
				"AX_RISCO_PART" => new PartStatusEvaluator(),
				"AX_RISCO_ZONE" => new ZoneStatusEvaluator(),
				"AX_RISCO_OUTPUT" => new OutputStatusEvaluator(),

				null => throw new ArgumentNullException(nameof(unit)),
				_ => throw new NotImplementedException("No status evaluator for " + unit.InternalType),
			};
}
