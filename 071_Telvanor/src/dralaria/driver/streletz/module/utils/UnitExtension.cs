/*
 * Helpers that find units by a device GUID kept in their settings, and publish unit states and
 * events to the data bus. A unit's GUID comes from the strelezid setting, with the legacy id
 * setting as a fallback. State changes go through the unit's ListCurrentStates collection. That
 * collection is written to the bus only when Update or DisableStates reports a change, and an
 * event is written only after its state was written. Alarm levels come from getAlarmLevel, and
 * display texts come from the localizer, mostly keyed as st_ plus the lower-cased state name.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using dralaria.driver.streletz.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.streletz.module.utils;

internal static class UnitExtension
{
	private const string DEVICE_ID_PARAM = "strelezid";
	private const string LEGACY_DEVICE_ID_PARAM = "id";
	
	internal static IUnit GetUnitByDeviceId(this IUnit root, Guid deviceGuid)
	{
		// Guid.Empty returns null at once, so it can never match a unit whose id is missing or
		// fails to parse.
		if (deviceGuid == Guid.Empty)
		{
			return null;
		}

		return root.GetNode(x =>
		{
			var strelezId = x.Settings.Get(DEVICE_ID_PARAM, string.Empty);
			var legacyId = x.Settings.Get(LEGACY_DEVICE_ID_PARAM, string.Empty);
			// Both keys are checked independently here, so a unit matches when either strelezid or
			// id holds this GUID, even if the other key holds a different one.
			return (Guid.TryParse(strelezId, out var strelezGuid) && strelezGuid == deviceGuid)
				|| (Guid.TryParse(legacyId, out var legacyGuid) && legacyGuid == deviceGuid);
		});
	}
	
	internal static Guid GetDeviceId(this IUnit unit)
	{
		var deviceIdStr = unit.Settings.Get(DEVICE_ID_PARAM, string.Empty);
		// The legacy key is read only when strelezid is empty or whitespace, so a non-blank but
		// unparsable strelezid yields Guid.Empty without trying id.
		if (string.IsNullOrWhiteSpace(deviceIdStr))
		{
			deviceIdStr = unit.Settings.Get(LEGACY_DEVICE_ID_PARAM, string.Empty);
		}
		if (!Guid.TryParse(deviceIdStr, out Guid deviceGuid))
		{
			return Guid.Empty;
		}
		return deviceGuid;
	}
	
	internal static bool HasValidDeviceId(this IUnit unit)
	{
		return GetDeviceId(unit) != Guid.Empty;
	}

	public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, System.Threading.CancellationToken token)
	{
		// The event text is the localized lower-cased event name, with no st_ prefix.
		IEvent eventObj = unit.CreateEvent(@event, localizer[@event.ToLower()]);

		await bus.Write(eventObj, token);
	}

	internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, System.Threading.CancellationToken token)
	{
		// Creates the state as active and passes it to Update; unlike SetSingleState, it does not
		// disable the states that are already active.
		var result = await unit.setState(bus, localizer, state, true, token);

		return result;
	}

	/// <summary>
	/// Устанавливает у всех узлов состояние UNKNOWN при старте сервиса
	/// </summary>
	internal static async Task SetDefaultStates(this RootNode<IStreletzGateway> root, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, System.Threading.CancellationToken token)
	{
		var tasks = root.GetNodes()
			.Select(n => n.SetSingleState(bus, localizer, "UNKNOWN", token));
		
		// Runs the per-node state writes concurrently, including the one for the root node.
		await Task.WhenAll(tasks);
	}
	
	/// <summary>
	/// Устанавливает у всех устройств состояние ADDED (Зафиксировано Наличие Устройства) при старте сервиса
	/// </summary>
	internal static async Task SetAddedStates(this RootNode<IStreletzGateway> root, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, System.Threading.CancellationToken token)
	{
		var nodes = root.GetNodes()
			.Where(n => n != root);
		var tasks = nodes
			.Select(n => n.SetSingleState(bus, localizer, "ADDED", token));
		
		await Task.WhenAll(tasks);
	}
	
	internal static async Task<bool> SetSingleState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, System.Threading.CancellationToken token)
	{
		var activeStates = unit.ListCurrentStates.StatesCollection
			.Where(s => s.IsActive)
			.Select(s => s.State);
		// Every active state is disabled before the new one is added, and |= keeps the bus write
		// when either step changed the list.
		var modified = unit.ListCurrentStates.DisableStates(activeStates);
		var newState = unit.CreateState(state, localizer["st_" + state.ToLower()], true, getAlarmLevel(state));
		modified |= unit.ListCurrentStates.Update(newState);
		if (modified)
		{
			await bus.Write(unit.ListCurrentStates, token);
			return true;
		}

		return false;
	}
	
	private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, System.Threading.CancellationToken token)
	{
		// The bus is written only when Update reports a change; otherwise the method returns false
		// so that callers can skip follow-up work.
		if (unit.ListCurrentStates.Update(state))
		{
			await bus.Write(unit.ListCurrentStates, token);
			return true;
		}

		return false;
	}
	private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, IEvent @event, System.Threading.CancellationToken token)
	{
		// The event is written only after the state change was written, so an unchanged state list
		// also suppresses the event.
		if (await unit.setState(bus, state, token))
		{
			await bus.Write(@event, token);
			return true;
		}

		return false;
	}

	private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, bool isActive, System.Threading.CancellationToken token)
	{
		var result = await unit.setState(bus, unit.CreateState(state, localizer["st_" + state.ToLower()], isActive, getAlarmLevel(state)), token);

		return result;
	}

	private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, bool isActive, string @event, System.Threading.CancellationToken token)
	{
		// This overload localizes the state by its bare lower-cased name, without the st_ prefix
		// that the other overloads use.
		var result = await unit.setState(bus, unit.CreateState(state, localizer[state.ToLower()], isActive, getAlarmLevel(state)), unit.CreateEvent(@event, localizer[@event.ToLower()]), token);

		return result;
	}

	private static AlarmLevel getAlarmLevel(string state)
	{
		// Only these four names map to Critical, and the match is case-sensitive; any other
		// string, including UNKNOWN and ADDED, maps to NONE.
		return state switch
		{
			"ALARM" or "DISCONNECTED" or "CRACKED" or "ACTIVE" => AlarmLevel.Critical,
			_ => AlarmLevel.NONE
		};
	}
}
