using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.models.tree;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using dralaria.primitives.@extension;

namespace dralaria.driver.punktir_a.module.models.extensions;

/// <summary>
/// Turns controller data into unit states. A change is published on the data bus only when SetState
/// reports that the state actually changed, so repeated identical reports produce no traffic.
/// </summary>
public static class StatesExtensions
{
	#region Public API

	/// <summary>
	/// Устанавливает состояния для всех объектов при первом наборе модели с ПЦО
	/// </summary>
	/// <param name="unit"></param>
	/// <param name="root"></param>
	/// <param name="token">Токен для отмены</param>
	/// <param name="localizer"></param>
	public static async Task SetInitialStates(this IUnit unit, IStringLocalizer localizer, RootNode<IPunktirAApi> root, CancellationToken token)
	{
		// Clears every active state first, so the unit is left holding only STATE_UNKNOWN until
		// the controller reports real data.
		foreach (var s in unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive))
		{
			unit.UnsetState(localizer, s.State);
		}
		// The write happens only if STATE_UNKNOWN was newly set. A unit already holding it
		// publishes nothing, but its children are still walked.
		if (unit.SetState(localizer, "STATE_UNKNOWN"))
		{
			await root.DataBus.Write(unit.ListCurrentStates, token);
		}
		// Recurses depth first, so every descendant is reset, not just the direct children.
		foreach (var child in unit.GetChildren())
		{
			await child.SetInitialStates(localizer, root, token);
		}
	}

	#endregion

	#region Internal API

	/// <summary>
	/// Устанавливает состояние контроллера.
	/// Необходимо для корректной работы автомата на клиенте и
	/// вывода событий связанных с изменением состояний
	/// </summary>
	/// <param name="controller">Модель контроллера</param>
	/// <param name="root">Модель родительского узла</param>
	/// <param name="localizer"></param>
	/// <param name="token">Токен для отмены</param>
	internal static async Task SetControllerState(this IUnit controller, RootNode<IPunktirAApi> root, JController jController, IStringLocalizer localizer, CancellationToken token)
	{
		if (controller is ControllerUnit contr)
		{
			// Only the first state from SetupStates is used for the controller's connection state;
			// any further states are ignored.
			var state = contr.SetupStates(jController.Connect).First();
			if (contr.SetState(localizer, state))
			{
				await root.WriteStateAndEvent(contr, localizer, state, token);
			}
			// Fault bits are skipped while disconnected, so a lost link is not also reported as a
			// set of faults.
			if (!state.Equals("STATE_DISCONNECTED"))
			{
				var lkaState = contr.SetupLkaFaults(jController.Faults);
				// STATE_CONNECTED here means there is no fault. It is never set from the fault
				// path, so it cannot overwrite the connection state set above.
				if (!lkaState.Equals("STATE_CONNECTED") && contr.SetState(localizer, lkaState))
				{
					await root.WriteStateAndEvent(contr, localizer, lkaState, token);
				}
			}
			// вход 1
			await SetInputUnitState(contr, root, localizer, jController.Loop1, 1, token);
			// вход 2
			await SetInputUnitState(contr, root, localizer, jController.Loop2, 2, token);
			// выход 1
			await SetOutputUnitState(contr, root, localizer, jController.Relay1, 1, token);
			// выход 2
			await SetOutputUnitState(contr, root, localizer, jController.Relay2, 2, token);
		}
	}



	/// <summary>
	/// Устанавливает состояние кнопки/датчика.
	/// Необходимо для корректной работы автомата на клиенте и
	/// вывода событий
	/// </summary>
	/// <param name="sensor">Модель кнопки/датчика</param>
	/// <param name="root">Модель родительского узла</param>
	/// <param name="jSensor">Класс с данными кнопки/датчика, полученными из контроллера</param>
	/// <param name="localizer"></param>
	/// <param name="token">Токен для отмены</param>
	internal static async Task SetSensorState(this IUnit sensor, RootNode<IPunktirAApi> root, JSensor jSensor, IStringLocalizer localizer, CancellationToken token)
	{
		if (sensor is SensorUnit sensorUnit)
		{
			var isChange = false;
			foreach (var state in sensorUnit.SetupStates(jSensor.Status))
			{
				// Once the sensor holds an alarm, no status state is applied, so the alarm stays
				// in place until it is cleared elsewhere. The non-short-circuit | runs SetState
				// before isChange is OR-ed in, so one earlier change cannot stop later states from
				// being applied.
				isChange = (!sensor.ContainAlarmState().isAlarm && sensor.SetState(localizer, state)) | isChange;
			}

			if (isChange)
			{
				// Publishes whichever state is active first after all updates, not each state that
				// was set. If nothing is active, First throws.
				var currentState = sensorUnit.ListCurrentStates.StatesCollection.First(x => x.IsActive).State;
				await root.WriteStateAndEvent(sensorUnit, localizer, currentState, token);
			}

			// Module faults are checked even while an alarm is held, so a hardware fault is still
			// reported during an alarm.
			var moduleState = sensorUnit.SetupModuleFaults(jSensor.Faults);
			if (!moduleState.Equals("STATE_CONNECTED") && sensorUnit.SetState(localizer, moduleState))
			{
				await root.WriteStateAndEvent(sensorUnit, localizer, moduleState, token);
			}
		}
	}

	/// <summary>
	/// Устанавливает состояние устройства.
	/// Необходимо для корректной работы автомата на клиенте и
	/// вывода событий
	/// </summary>
	/// <param name="ioModule">Модель устройства с входами и выходами</param>
	/// <param name="root">Модель родительского узла</param>
	/// <param name="jIoModule">Класс с данными устройства, полученными из контроллера</param>
	/// <param name="localizer"></param>
	/// <param name="token">Токен для отмены</param>
	internal static async Task SetIoModuleState(this IUnit ioModule, RootNode<IPunktirAApi> root, JIoModule jIoModule, IStringLocalizer localizer, CancellationToken token)
	{
		// Handled as a ControllerUnit, with two inputs and one output. Any other unit type is
		// silently ignored.
		if (ioModule is ControllerUnit contr)
		{
			var state = contr.SetupStates(jIoModule.Connect).ToArray();
			if (contr.SetState(localizer, state.First()))
			{
				await root.WriteStateAndEvent(contr, localizer, state.First(), token);
			}
			var moduleState = contr.SetupModuleFaults(jIoModule.Faults);
			if (!moduleState.Equals("STATE_CONNECTED") && contr.SetState(localizer, moduleState))
			{
				await root.WriteStateAndEvent(contr, localizer, moduleState, token);
			}
			// вход 1
			await SetInputUnitState(contr, root, localizer, jIoModule.Loop1, 1, token);
			// вход 2
			await SetInputUnitState(contr, root, localizer, jIoModule.Loop2, 2, token);
			// выход 1
			await SetOutputUnitState(contr, root, localizer, jIoModule.Relay1, 1, token);
		}
	}

	/// <summary>
	/// Устанавливает состояние модуля СКУД.
	/// Необходимо для корректной работы автомата на клиенте и
	/// вывода событий
	/// </summary>
	/// <param name="scpModule">Модель модуля СКУД</param>
	/// <param name="root">Модель родительского узла</param>
	/// <param name="jScpModule">Класс с данными модуля СКУД, полученными из контроллера</param>
	/// <param name="localizer"></param>
	/// <param name="token">Токен для отмены</param>
	internal static async Task SetScpModuleState(this IUnit scpModule, RootNode<IPunktirAApi> root, JScpModule jScpModule, IStringLocalizer localizer, CancellationToken token)
	{
		if (scpModule is ScpModuleUnit scpModuleUnit)
		{
			var isChange = false;
			foreach (var state in scpModuleUnit.SetupStates(jScpModule.Connect, jScpModule.Status))
			{
				// Here || puts SetState first, so every state is applied and one earlier change
				// cannot skip the rest.
				isChange = scpModuleUnit.SetState(localizer, state) || isChange;
			}

			if (isChange)
			{
				var currentState = scpModuleUnit.ListCurrentStates.StatesCollection.First(x => x.IsActive).State;
				await root.WriteStateAndEvent(scpModuleUnit, localizer, currentState, token);
			}

			var moduleState = scpModuleUnit.SetupModuleFaults(jScpModule.Faults);
			if (!moduleState.Equals("STATE_CONNECTED") && scpModuleUnit.SetState(localizer, moduleState))
			{
				await root.WriteStateAndEvent(scpModuleUnit, localizer, moduleState, token);
			}
		}
	}

	/// <summary>
	/// Устанавливает состояние реле.
	/// Необходимо для корректной работы автомата на клиенте и
	/// вывода событий
	/// </summary>
	/// <param name="relayModule">Модель реле</param>
	/// <param name="root">Модель родительского узла</param>
	/// <param name="jRelayModule">Класс с данными реле из контроллера</param>
	/// <param name="localizer"></param>
	/// <param name="token">Токен для отмены</param>
	internal static async Task SetRelayModuleState(this IUnit relayModule, RootNode<IPunktirAApi> root, JRelayModule jRelayModule, IStringLocalizer localizer, CancellationToken token)
	{
		if (relayModule is ControllerUnit contr)
		{
			var state = contr.SetupStates(jRelayModule.Connect).ToArray();
			if (contr.SetState(localizer, state.First()))
			{
				await root.WriteStateAndEvent(contr, localizer, state.First(), token);
			}
			// вход 1
			await SetInputUnitState(contr, root, localizer, jRelayModule.Loop1, 1, token);
			// вход 2
			await SetInputUnitState(contr, root, localizer, jRelayModule.Loop2, 2, token);

			// Outputs are found from the configured child units rather than from a fixed count, so
			// only relays that exist in the model are updated.
			var relayesValues = contr.GetChildren().Where(s => s.InternalType.Equals("AX_PUNKTIR_A_OUTPUT"));

			foreach (var relay in relayesValues)
			{
				var address = relay.Settings.Get<int>("param_addr");
				// Reads the property named Relay{address} by reflection. For example, address 3
				// reads Relay3. If there is no such property or its value is null, it falls back
				// to 0. A value that is not an int throws on the cast.
				var relayValue = (int)(typeof(JRelayModule).GetProperty($"Relay{address}")?.GetValue(jRelayModule) ?? 0);
				
				await SetOutputUnitState(contr, root, localizer, relayValue, address, token);
			}
		}
	}
	
	#endregion
	
	#region Private API

	/// <summary>
	/// Установка состоянений для входа кнопки/датчика
	/// </summary>
	/// <param name="controller">Контроллер</param>
	/// <param name="root">Модель родительского объекта (МАК)</param>
	/// <param name="loopValue">Значение from light-сервиса о состоянии шлейфа</param>
	/// <param name="address">Адрес шлейфа кнопки/датчика</param>
	/// <param name="token">Токен для отмены</param>
	/// <param name="localizer"></param>
	private static async Task SetInputUnitState(IUnit controller, RootNode<IPunktirAApi> root, IStringLocalizer localizer, int? loopValue, int address, CancellationToken token)
	{
		// A null loop value means the loop was not reported, so the input keeps its current state.
		if (loopValue == null) return;
		// Inputs are matched by the address configured in param_addr. If no child matches, nothing
		// happens.
		var input = controller.GetChildren()
			.FirstOrDefault(x => x.InternalType.Equals("AX_PUNKTIR_A_INPUT")
				&& x.Settings.Get<int>("param_addr") == address);

		if (input != null)
		{
			var states = ((InputUnit)input).SetupStates(loopValue.Value).ToArray();
			// An input that is in alarm is not overwritten by a new loop state, so the alarm is
			// not lost before it is handled.
			var isAlarm = input.ContainAlarmState().isAlarm;

			if (!isAlarm && input.SetState(localizer, states.First()))
			{
				await root.WriteStateAndEvent(input, localizer, states.First(), token);
			}
		}
	}

	/// <summary>
	/// Установка состоянений для выхода (реле)
	/// </summary>
	/// <param name="controller">Контроллер</param>
	/// <param name="root">Модель родительского объекта (МАК)</param>
	/// <param name="relayValue">Значение из light-сервиса о состоянии реле</param>
	/// <param name="address">Адрес реле</param>
	/// <param name="token">Токен для отмены</param>
	/// <param name="localizer"></param>
	private static async Task SetOutputUnitState(IUnit controller, RootNode<IPunktirAApi> root, IStringLocalizer localizer, int relayValue, int address, CancellationToken token)
	{
		// Outputs are matched by param_addr in the same way. If none matches, the call does
		// nothing.
		var output = controller.GetChildren()
			.FirstOrDefault(x => x.InternalType.Equals("AX_PUNKTIR_A_OUTPUT")
				&& x.Settings.Get<int>("param_addr") == address);

		if (output != null)
		{
			var states = ((OutputUnit)output).SetupStates(relayValue).ToArray();

			if (output.SetState(localizer, states.First()))
			{
				await root.WriteStateAndEvent(output, localizer, states.First(), token);
			}
		}
	}

	/// <summary>
	/// Отключить все зависимые unit'ы.
	/// </summary>
	/// <param name="unit">Устройство</param>
	/// <param name="root">Модель родительского объекта (МАК)</param>
	/// <param name="token">Токен для отмены</param>
	/// <param name="localizer"></param>
	public static async Task DisableChildUnits(this IUnit unit, RootNode<IPunktirAApi> root, IStringLocalizer localizer, CancellationToken token)
	{
		// Resets only the children, through SetInitialStates, and leaves the unit itself
		// untouched.
		foreach (var child in unit.GetChildren())
		{
			await child.SetInitialStates(localizer, root, token);
		}
	}

	#endregion

	/// <summary>
	/// Передает текущее состояние и событие
	/// </summary>
	/// <param name="root">Модель родительского класса МАК</param>
	/// <param name="unit">Устройство</param>
	/// <param name="state">Состояние</param>
	/// <param name="token">Токен для отмены</param>
	/// <param name="localizer"></param>
	public static async Task WriteStateAndEvent(this RootNode<IPunktirAApi> root, IUnit unit, IStringLocalizer localizer, string state, CancellationToken token)
	{
		// The state list is written before the event, so consumers see the new state before the
		// event that describes it.
		await root.DataBus.Write(unit.ListCurrentStates, token);

		// The event text is looked up by the lower-cased event name. An unmapped state becomes
		// EVENT_UNKNOWN.
		var evm = unit.CreateEvent(state.ToEvent(), localizer[state.ToEvent().ToLower()]);
		await root.DataBus.Write(evm, token);
	}

	public static async Task WriteStateAndEvent(this RootNode<IPunktirAApi> root, IUnit unit, IStringLocalizer localizer, string stateId, DateTime originTime, CancellationToken token)
	{
		await root.DataBus.Write(unit.ListCurrentStates, token);

		var eventName = stateId.ToEvent();
		// Same as above, but the event carries the time it happened at the source rather than the
		// time it was processed.
		var evm = unit.CreateEvent(eventName, localizer[eventName.ToLower()], string.Empty, originTime);
		await root.DataBus.Write(evm, token);
	}

	/// <summary>
	/// Состояние - Событие
	/// </summary>
	/// <param name="state">Состояние</param>
	/// <returns></returns>
	private static string ToEvent(this string state) => state switch
	{
		"STATE_CONNECTED" => "EVENT_CONNECTED",
		"STATE_DISCONNECTED" => "EVENT_DISCONNECTED",
		"STATE_NONEXISTENT_DEVICE" => "EVENT_NONEXISTENT_DEVICE",
		"STATE_DISABLED" => "EVENT_DISABLED",
		"STATE_DISARMED" => "EVENT_DISARMED",
		"STATE_NORMAL" => "EVENT_NORMAL",
		"NORMALLY_ACTIVE" => "ACTIVE",
		"ALARMINGLY_ACTIVE" => "ACTIVE",
		"ALARM" => "ALARM",
		"ALARM_ON_VIBRATION_CHANNEL" => "ALARM_ON_VIBRATION_CHANNEL",
		"ALARM_ON_IR_CHANNEL" => "ALARM_ON_IR_CHANNEL",
		"STATE_ALARM_OUTPUT_ACTIVATION" => "EVENT_OUTPUT_ACTIVATION",
		"CABLE_BREAK" => "CABLE_BREAK",
		"SHORT_CIRCUIT" => "SHORT_CIRCUIT",
		"STATE_OPEN" => "EVENT_OPEN",
		"STATE_CLOSED" => "EVENT_CLOSED",
		"STATE_MANUAL_MODE" => "EVENT_MANUAL_MODE",
		"STATE_AUTO_MODE" => "EVENT_AUTO_MODE",
		"LKA_CASE_OPENED" => "LKA_CASE_OPENED",
		"LKA_BREAK_LINE_OF_MODULES" => "LKA_BREAK_LINE_OF_MODULES",
		"STATE_LKA_LINE_CONFIGURATION_ERROR" => "EVENT_LKA_LINE_CONFIG_ER",
		"STATE_LKA_POWER_SUPPLY_ERROR" => "EVENT_LKA_POWER_SUPPLY_ER",
		"STATE_LKA_MODULE_LINE_POWER_SUPPLY_ERROR" => "EVENT_LKA_LINE_POWER_ER",
		"STATE_LKA_EVENT_MEMORY_ERROR" => "EVENT_LKA_EV_MEMORY_ER",
		"STATE_LKA_DATA_ERROR" => "EVENT_LKA_DATA_ER",
		"STATE_LKA_POWER_SUPPLY_VOLTAGE_ERROR" => "EVENT_LKA_VOLTAGE_ER",
		"STATE_LKA_BATTERY_VOLTAGE_ERROR" => "EVENT_LKA_BATTERY_VOLTAGE_ER",
		"STATE_MODULE_POWER_ERROR" => "EVENT_MOD_POWER_ER",
		"STATE_MODULE_DATA_ERROR" => "EVENT_MOD_DATA_ER",
		"STATE_MODULE_ACCELEROMETER_ERROR" => "EVENT_MOD_ACCELEROMETER_ER",
		"STATE_MODULE_IR_RECEIVER_ERROR" => "EVENT_MOD_IR_RECEIVER_ER",
		"STATE_MODULE_LINE_SECTION_FAULTY" => "EVENT_MOD_SECTION_FAULT",
		_ => "EVENT_UNKNOWN",
	};
}
