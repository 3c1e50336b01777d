/*
 * Turns controller push messages into driver events and state snapshots on the unit tree. For an
 * event, the target unit is the receiving unit when its type matches the message. Otherwise it is
 * a controller node matched by serial and, for non-controller types, a child matched by address;
 * card and user data are then attached to the event settings. State building updates each child's
 * current states from per-address sensor and alarm arrays, and returns only the children whose
 * states changed. Connection messages flip the connected and disconnected states, reset the
 * children and write a connection event to the data bus.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.extension;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module.extensions
{
	public static class EventExtension
	{
		internal static IEvent CreateEvent(this IUnit u, ApiEvent ev)
		{
			// When the receiving unit already has the message's type, the event is raised on it
			// directly, with no card or person data attached.
			if (u.InternalType == ev.InternalType)
				return u.CreateEvent(ev.EventCode, ev.LocalizedCode, ev.LocalizedDescription, getEventTime(ev.Time));

			// Otherwise the controller is looked up by its serial setting; no match yields null,
			// so callers must handle a missing event.
			var unit = u.GetNode(x => x.InternalType == "AX_ZK_PUSH_CONTROLLER" && x.Settings.Get<string>("serial", "") == ev.Serial);
			if (unit is null)
				return null;
				
			return unit.createEvent(ev);
		}

		internal static IEvent CreateIpEvent(this IUnit u, GetIpEvent ev)
		{
			if (u.InternalType == ev.InternalType)
				return u.CreateEvent(ev.EventCode, ev.LocalizedCode, ev.LocalizedDescription);

			// Unlike CreateEvent, this lookup matches the message's own type plus serial rather
			// than the fixed controller type.
			var unit = u.GetNode(x => x.InternalType == ev.InternalType && x.Settings.Get<string>("serial", "") == ev.Serial);
			if (unit is null)
				return null;
			return unit.CreateEvent(ev.EventCode, ev.LocalizedCode, ev.LocalizedDescription);
		}

		private static IEvent createEvent(this IUnit u, ApiEvent ev)
		{
			var unit = u;
			// Controller-level messages stay on the controller found by serial; any other type is
			// routed to a node of that type whose "address" setting equals ev.Address.
			if (ev.InternalType != "AX_ZK_PUSH_CONTROLLER")
				unit = u.GetNode(x => x.InternalType == ev.InternalType && x.Settings.Get<int>("address", -1) == ev.Address);

			if (unit is null)
				return null;

			var e = unit.CreateEvent(ev.EventCode, ev.LocalizedCode, ev.LocalizedDescription, getEventTime(ev.Time));
			// A card of "0" is treated as no card, so no identifier is set.
			if (!string.IsNullOrEmpty(ev.Card) && ev.Card != "0")
			{
				// The identifier is named after the unit passed in, not the node the event was
				// raised on.
				var id = getIdentifierData(u.Name, ev.Card);
				e.Settings.SetIdentifier(id);
			}

			if (ev.IsUserDataNeed)
			{
				var person = new Person
				{
					Uid = ev.UserId,
					Bio = new Bio
					{
						Name = ev.Name ?? string.Empty,
						Surname = ev.Surname ?? string.Empty,
					}
				};

				e.Settings.SetPerson(person);
			}

			return e;
		}

		private static DateTime getEventTime(DateTime dateTime)
		{
			// A default time means no time was received, so the current local time is used
			// instead.
			if (dateTime == default)
				return DateTime.Now;

			// Unspecified times keep their ticks but are labelled Local, so device clock values
			// are read as local time.
			if (dateTime.Kind == DateTimeKind.Unspecified)
				return new DateTime(dateTime.Ticks, DateTimeKind.Local);

			return dateTime;
		}

		private static IIdentifier getIdentifierData(string name, string cardCode)
		{
			IIdentifier id;
			// Numeric codes are split into their high and low 16 bits; for example 0x00120034
			// gives cd 0x12 and fc 0x34. Non-numeric, negative or oversized codes become a
			// SmartCard holding the raw string.
			if (uint.TryParse(cardCode, out var card))
			{
				var cd = (card >> 16) & 0xFFFF;
				var fc = card & 0xFFFF;

				id = new Identifier<Wiegand>
				{
					Uid = string.Empty,
					Name = name,
					Id = new Wiegand(cd, fc, cd > 0xFF ? 4 : 3),
				};
			}
			else
			{
				id = new Identifier<SmartCard>
				{
					Uid = string.Empty,
					Name = name,
					Id = new SmartCard { Card = cardCode },
				};
			}

			return id;
		}

		internal static IStates CreateStates(this IUnit u, ILogger logger, ApiState ev, IStringLocalizer localizer)
		{
			var configChange = new Dictionary<int, bool>();
			var states = Array.Empty<IState>() as IEnumerable<IState>;

			// Any node whose serial matches is taken, whatever its type.
			var unit = u.GetNode(x => (x.Settings.Get("serial", string.Empty)) == ev.Serial);
			if (unit is null)
				return null;

			foreach (var child in unit.GetChildren())
			{
				// Child addresses are 1-based while the status arrays are zero-based, so a door at
				// address 1 reads index 0.
				var address = UnitEventExtension.GetAddress(child) - 1;

				// When an array is shorter than the configured address, the mismatch is logged and
				// that child is skipped rather than failing the whole message.
				if (ev.States.SensorStatus.Length <= address)
				{
					logger.LogWarning(Consts.LOG_ID, "{Serial}: SensorStatus not match to configuration {index}", ev.Serial, address);
					continue;
				}

				if (ev.States.AlarmStatus.Length <= address)
				{
					logger.LogWarning(Consts.LOG_ID, "{Serial}: AlarmStatus not match to configuration {index}", ev.Serial, address);
					continue;
				}

				var sensorStatus = ev.States.SensorStatus[address] ?? string.Empty;
				var alarmStatus = ev.States.AlarmStatus[address] ?? [];

				// ST_UNKNOWN is written as inactive first to clear it, then the sensor status and
				// each alarm name are written as active; empty names are skipped below.
				List<(string, bool)> stt =
				[
					("ST_UNKNOWN", false),
					(sensorStatus, true),
					.. alarmStatus.Select(x => (x, true)),
				];

				foreach (var state in stt)
				{
					// Any update that reports a change marks the address; TryAdd ignores repeats
					// from the same child.
					if (!string.IsNullOrEmpty(state.Item1))
						if (child.ListCurrentStates.Update(child.CreateState(state.Item1, localizer[state.Item1.ToLower()], state.Item2)))
							configChange.TryAdd(address, true);
				}

			}

			// A second pass collects the full current state list of each changed child only.
			var children = unit.GetChildren();
			foreach (var item in configChange)
			{
				var door = children.FirstOrDefault(x => UnitEventExtension.GetAddress(x) - 1 == item.Key);
				if (door is not null)
					states = states.Concat(door.ListCurrentStates.StatesCollection);
			}

			var changedStates = StateExtension.Concat(Array.Empty<IState>(), states.ToArray());
			// Null signals that nothing changed, so nothing needs publishing.
			if (changedStates.StatesCollection.Count == 0)
				return null;
			return changedStates;
		}

		internal static IStates CreateStates(this RootNode<IZkApi> root, IStringLocalizer localizer, ApiConnectionState ev)
		{
			var unit = root.GetNode(x => (x.Settings.Get<string>("serial", "")) == ev.Serial);
			if (unit is null)
				return null;

			// The setters return true only if one of their three updates changed something, so a
			// repeated status produces no event and no states.
			var cstate = ev.IsConnected ? unit.SetConnected(localizer) : unit.SetDisconnected(localizer);
			if (cstate)
			{
				var state = ev.IsConnected ? "CONNECTED" : "DISCONNECTED";
				root.DataBus.Write(unit.CreateEvent(state, localizer[state.ToLower()]));

				// Each child's active states are cleared, then ST_UNKNOWN is set on connect or
				// ST_DISCONNECTED on disconnect.
				foreach (var dev in unit.GetChildren())
				{
					dev.ResetStates();

					var s = ev.IsConnected ? "ST_UNKNOWN" : "ST_DISCONNECTED";
					dev.ListCurrentStates.Update(dev.CreateState(s, localizer[s.ToLower()], true));
				}

				// The result lists the controller's states followed by all of its children's.
				var states = unit.ListCurrentStates.StatesCollection
					.Select(x => x)
					.Concat(unit.GetChildren().SelectMany(x => x.ListCurrentStates.StatesCollection))
					.ToArray();
				return Array.Empty<IState>().Concat(states);
			}

			return null;
		}
	}
}
