/*
 * Represents one Liana device: the constructor reads its address, product codes, sensitivity and
 * pulse period from settings, and each command method turns into one IFortezaApi call aimed at
 * that address. The unit builds its own state container. DisableUnabledUnbindedStates switches off
 * the four states without bindings whenever a fresh state list leaves them out. Six executer
 * operations are not supported and throw.
 */
namespace dralaria.driver.forteza.module.api.devices.liana;

using consts;
using interfaces;
using lib.driver.states;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using primitives.consts;
using primitives.poco;
using primitives.poco.interfaces;
using primitives.poco.interfaces.messages;
using primitives.service.interfaces;
using utils;

using Proto = api.Proto;

public class LianaDeviceUnit : IxrarenUnit, IFortezaDevice, IFortezaStatesManagement, IFortezaCommandExecuter
{
	private readonly ILogger _logger;
	/// <summary>
	/// Each numeric field starts at -1 and keeps that value only if parsing stops before reaching
	/// it; see the constructor.
	/// </summary>
	private int _address = -1;
	private int _productCode = -1;
	private int _productType = -1;
	private int _sensitivity = -1;
	private int _pulsePeriod = -1;

	#region Конструкторы

	public LianaDeviceUnit(string uid, string name, ISettings @params, ILogger logger)
		: base(uid, "AX_FORTEZA_LIANA", name, UnitType.DEVICE, @params, getStatesContainer(uid))
	{
		_logger = logger;

		// The && chain stops at the first failure. int.TryParse sets the failing field to 0, and
		// the fields after it stay -1. Example: address "5" and prod_code "x" give Address 5,
		// ProductCode 0 and -1 for the other three. A null setting value reaches TryParse as null
		// and counts as a failure.
		bool parseOk =
			int.TryParse(@params[ "child_address" ]
				?.ToString(), out _address)
			&& int.TryParse(@params[ "prod_code" ]
				?.ToString(), out _productCode)
			&& int.TryParse(@params[ "prod_type" ]
				?.ToString(), out _productType)
			&& int.TryParse(@params[ "sensivity" ]
				?.ToString(), out _sensitivity)
			&& int.TryParse(@params[ "pulse_period" ]
				?.ToString(), out _pulsePeriod);

		// A failed parse is only logged; the unit is still built with the partial values.
		if (!parseOk)
			_logger.LogError(PARAMS.LoggerID, "Error create children node with Uid: {0}", uid);

		// ?.ToString() can yield null here, which replaces the string.Empty initializers below.
		ProductTypeName = @params[ "prod_type_name" ]
			?.ToString();
		Serial  = @params[ "serial" ]
			?.ToString();
		HVersion = @params[ "h_version" ]
			?.ToString();
	}

	/// <summary>
	/// Builds two state groups, connection states and arming/alarm states, plus a separate
	/// six-state list, all tied to this unit's uid.
	/// </summary>
	private static StatesContainer getStatesContainer(string uid) =>
		new( uid, new[]
				  {
					  new[]
					  {
						  States.UNKNOWN,
						  States.CONNECTED,
						  States.DISCONNECTED
					  },
					  new[]
					  {
						  States.DISARMED,
						  States.ARMED,
						  States.ALARM,
						  States.WAS_ALARM
					  }
				  },
			 new[]
			 {
				 States.ALARM,
				 States.DISCONNECTED,
				 States.TAMPER,
				 States.ALARM_INIT,
				 States.LOW_POWER,
				 States.WAS_ALARM
			 } );

	#endregion

	#region Публичные свойства

	public int Address
	{
		get => _address;
		set => _address = value;
	}

	public int ProductCode
	{
		get => _productCode;
		set => _productCode = value;
	}

	public int ProductType
	{
		get => _productType;
		set => _productType = value;
	}

	public string ProductTypeName { get; set; } = string.Empty;

	public string Serial { get; set; } = string.Empty;

	public string HVersion { get; set; } = string.Empty;

	/// <summary>
	///     Чувствительность детектора
	/// </summary>
	public int Sensivity
	{
		get => _sensitivity;
		set => _sensitivity = value;
	}

	/// <summary>
	///     Период посылки
	/// </summary>
	public int PulsePeriod
	{
		get => _pulsePeriod;
		set => _pulsePeriod = value;
	}

	/// <summary>
	/// The constructor never sets this, so it starts at 0; SetBrightness is unsupported on this
	/// unit.
	/// </summary>
	public int Brightness { get; set; }

	#endregion

	/// <summary>
	/// Изъятие не поддерживаемых состояний, в которых нету бинда
	/// </summary>
	public async ValueTask DisableUnabledUnbindedStates(List<string>              newStates,
														IDataBus<IIxrarenModel>      bus,
														IStringLocalizer          localizer,
														CancellationToken token)
	{
		// For each of the four unbound states not named in newStates, SetState is awaited with
		// false, one at a time in list order. Example: newStates = [TAMPER] switches off
		// ALARM_INIT, ALARM_RC and LOW_POWER, and an empty list switches off all four. The match
		// is an exact, case-sensitive string comparison.
		var states = GetStatesListWithoutBinds();
		foreach (string stateCode in states)
		{
			if (newStates.Contains(stateCode)) continue;
			// Отключениие неподдерживаемого состояния
			await this.SetState(bus, stateCode, false, localizer, false, token);
		}
	}

	/// <summary>
	/// Returns a new list on each call, so callers may change it freely.
	/// </summary>
	public List<string> GetStatesListWithoutBinds()
		=>
		[
			States.ALARM_INIT,
			States.ALARM_RC,
			States.LOW_POWER,
			States.TAMPER
		];

	public async ValueTask<ApiResult> Arm(IFortezaApi api, CancellationToken token)
	{
		// (byte) keeps only the low eight bits, so in the default unchecked context an unparsed
		// Address of -1 becomes 255. Every command method here returns success with an empty
		// message once the send completes; an exception from the send propagates instead.
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_ARM, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> Disarm(IFortezaApi api, CancellationToken token)
	{
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_DISARM, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> WorkMode(IFortezaApi api, CancellationToken token)
	{
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_WORKMODE, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> LearnMode(IFortezaApi api, CancellationToken token)
	{
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_LEARNMODE, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> SetPower(IFortezaApi api, CancellationToken token)
	{
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_SETPOWER, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> UnsetPower(IFortezaApi api, CancellationToken token)
	{
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_UNSETPOWER, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> RemoteControl(IFortezaApi api, CancellationToken token)
	{
		await api.SendActionToExecute(( byte )Address, Proto.CmdCodes.DEVICE_REMOTECTRL, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> EnableChannel(IFortezaApi api, byte chID, CancellationToken token)
	{
		// The byte list returned by the API is not used, and the result is always success.
		await api.EnableLianaChannel(( byte )Address, chID, token);
		return new ApiResult(true, string.Empty);
	}

	public async ValueTask<ApiResult> DisableChannel(IFortezaApi api, byte chID, CancellationToken token)
	{
		await api.DisableLianaChannel(( byte )Address, chID, token);
		return new ApiResult(true, string.Empty);
	}

	#region Неподдерживаемые функции

	/// <summary>
	/// These throw when invoked, not when awaited, because they are not async and no ValueTask is
	/// ever created.
	/// </summary>
	public ValueTask<ApiResult> SetAdjustMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

	public ValueTask<ApiResult> SetWorkMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

	public ValueTask<ApiResult> Mode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

	public ValueTask<ApiResult> Treshold(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

	public ValueTask<ApiResult> Setup(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

	public ValueTask<ApiResult> SetBrightness(IFortezaApi api, int newBrightness, CancellationToken  token) => throw new NotSupportedException();

	#endregion
}
