/*
 * Extension methods on the Telnemex root node that run a unit's alarm actions. HandleAlarm and
 * GetAlarmInfo first require the unit to hold an alarm and throw InvalidOperationException when it
 * does not. CheckAlarm instead asks the device logic for alarms within a recent time window and
 * passes the result to ProcessNoAlarm or ProcessUnitAlarm.
 */
using dralaria.driver.telnemex.module.api;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.lib.data_titrator.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using dralaria.driver.telnemex.module.consts;

namespace dralaria.driver.telnemex.module.extensions;

public static class ActionExtensions
{
	public static async Task HandleAlarm(this RootNode<ITelnemexApi> root, IStringLocalizer localizer, IUnit unit, CancellationToken token)
	{
		if (!unit.ContainsAlarm())
		{
			throw new InvalidOperationException();
		}
		// The unit's current states are written to the data bus only when the unit reports that
		// handling changed something.
		if (unit.HandleAlarm(localizer))
		{
			await root.DataBus.Write(unit.ListCurrentStates, token);
		}
	}

	public static async Task GetAlarmInfo(this RootNode<ITelnemexApi> root, IStringLocalizer localizer, IDataTitrator titrator, IUnit unit, CancellationToken token)
	{
		if (!unit.ContainsAlarm())
		{
			throw new InvalidOperationException();
		}
		string? deviceId = unit.GetDeviceId();
		await root.ProcessUnitAlarm(unit, localizer, titrator, await root.DeviceLogic.GetAlarmInfo(deviceId, token), token);
	}

	public static async Task CheckAlarm(this RootNode<ITelnemexApi> root, IStringLocalizer localizer, IDataTitrator titrator, IUnit unit, IAction action, CancellationToken token)
	{
		string? deviceId = unit.GetDeviceId();
		// Lookback window in seconds, 10 when unset; with period 10 the query covers the last ten
		// seconds up to now.
		int period = action.Settings.Get(TelnemexConsts.PERIOD, 10);
		AlarmInfo alarmInfo = await root.DeviceLogic.CheckAlarm(deviceId, DateTime.Now.AddSeconds(-period), token);
		// An all-default AlarmInfo means the device logic found no alarm in the window.
		if (alarmInfo == default(AlarmInfo))
		{
			await root.ProcessNoAlarm(unit, localizer, titrator, token);
		}
		else
		{
			await root.ProcessUnitAlarm(unit, localizer, titrator, alarmInfo, token);
		}
	}
}
