/*
 * Turns device callbacks (SDK alarm structs and ISAPI events) into ApiEvent records written to a
 * bounded channel. It also polls the controller's work-status struct on a fixed interval and
 * writes an ApiState record for every value that changed since the previous poll. GetEvents
 * subscribes to the listener when enumeration starts, yields from the event channel, and
 * unsubscribes when it stops. GetStates starts the polling loop and yields from the state channel.
 * Both channels are instance fields shared by every caller of this object. Change detection
 * compares each new status with the last one, so the first successful poll reports every tracked
 * value.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.services.db;
using dralaria.lib.driver.@extension;
using dralaria.lib.driver.utility;
using dralaria.primitives.poco;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using IxrarenIdentifier = dralaria.boilerplate.data.model.Identifier<dralaria.boilerplate.data.model.SmartCard>;

namespace dralaria.driver.hikvision.acs.module.api;

internal class EventApi(
	IConnectionContext context, 
	IHikEventListener eventListener, 
	IHikvisionRepository repository, 
	IStringLocalizer localizer,
	ICardConverter cardConverter, 
	IOptions<HikAcsOptions> options, 
	ILogger logger) 
	: BaseApi(context, localizer, logger), IEventApi
{
	private readonly IHikEventListener _eventListener = eventListener;
	private readonly IHikvisionRepository _repository = repository;
	private readonly ICardConverter _cardConverter = cardConverter;
	private readonly IOptions<HikAcsOptions> _options = options;

	/// <summary>
	/// Both channels hold at most 100 items, and WriteAsync waits for free space by default. A slow
	/// consumer therefore holds up the event callbacks and the polling loop rather than losing
	/// items. Neither writer is completed in this class, so the ReadAllAsync loops end only through
	/// their token.
	/// </summary>
	private Channel<ApiEvent> _eventChannel = Channel.CreateBounded<ApiEvent>(100);
	private Channel<ApiState> _stateChannel = Channel.CreateBounded<ApiState>(100);

	/// <summary>
	/// Async iterator, so the subscriptions run on the first MoveNextAsync, not when GetEvents is
	/// called. Both callbacks write into _eventChannel, which this loop drains.
	/// </summary>
	public async IAsyncEnumerable<ApiEvent> GetEvents([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
	{
		_eventListener.SubscribeSDKEvents(_context.UserId, processEvent);
		_eventListener.SubscribeISAPIEvents(_context.UserId, processISAPIEvent);

		// The disposable from Defer wraps the unsubscribe for this connection's UserId. It is
		// disposed when the iterator exits by completion, by cancellation thrown from
		// ReadAllAsync, or by disposal of the enumerator.
		using var deferred = Defer.Make(() =>
		{
			_eventListener.Unsubscribe(_context.UserId);
		});

		await foreach (var ev in _eventChannel.Reader.ReadAllAsync(token))
		{
			yield return ev;
		}
	}

	public async IAsyncEnumerable<ApiState> GetStates([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
	{
		// Polling is started before reading and runs alongside the read loop. The task is not
		// awaited until the loop ends, so states are produced while the caller consumes them.
		var statesTask = processStates(token);

		await foreach (var state in _stateChannel.Reader.ReadAllAsync(token))
		{
			yield return state;
		}

		await statesTask;
	}

	/// <summary>
	/// Handles one SDK access-control alarm. A reader access in/out event produces two channel
	/// writes: a plain event, then a direction-specific one.
	/// </summary>
	private async Task processEvent(NET_DVR_ACS_ALARM_INFO eventInfo)
	{
		// Builds the id from major and minor codes as at least four hex digits each. For example,
		// major 5 and minor 0x4B give "EVENT0005004B".
		var eventId = $"EVENT{(uint)eventInfo.dwMajor:X4}{eventInfo.dwMinor:X4}";
		var (internalType, number) = eventInfo.struAcsEventInfo.GetDeviceInfo();

		_logger.LogTrace(DriverConsts.LogId, "[{0}] Event received: {id}. Unit: {unit} {number} Serial: {serial}", nameof(EventApi), eventId, internalType, number, _context.DeviceSerial);

		var settings = new IxrarenSettings<object>();
		var descriptions = new List<string>();

		var card = eventInfo.struAcsEventInfo.byCardNo.ByteArrayToString();
		if (!string.IsNullOrWhiteSpace(card))
		{
			// If the converter returns null, the raw card string is wrapped in a SmartCard
			// identifier. The event still carries the card that was presented.
			var identifier = _cardConverter.Convert(card);
			if (identifier != null)
			{
				settings.SetIdentifier(identifier);
			}
			else
			{
				_logger.LogWarning(DriverConsts.LogId, "[{0}] Failed to convert card: {card}", nameof(EventApi), card);
				identifier = new IxrarenIdentifier()
				{
					Id = new SmartCard()
					{
						Card = card
					}
				};
				settings.SetIdentifier(identifier);
			}
		}

		// Temperature, mask and access in/out handling apply only to reader units. Events from
		// other units keep their EVENT id and an empty description.
		if (internalType == "AX_HIKVISION_ACS_READER")
		{
			// The V20 extension pointer is read only when its flag is 1. The struct is then copied
			// out of unmanaged memory.
			if (eventInfo.byAcsEventInfoExtendV20 == 1)
			{
				var extd = eventInfo.pAcsEventInfoExtendV20.GetStructure<NET_DVR_ACS_EVENT_INFO_EXTEND_V20>();
				// Readings below 31 add neither a temperature nor a mask text.
				if (extd.fCurrTemperature >= 31f)
				{
					// This switch has no default arm, so a unit value outside the three cases
					// throws SwitchExpressionException.
					var temp = extd.byThermometryUnit switch
					{
						ThermometryUnit.CELSIUS => _localizer["temperature_celsius_fmt", extd.fCurrTemperature],
						ThermometryUnit.FAHRENHEIT => _localizer["temperature_fahrenheit_fmt", extd.fCurrTemperature],
						ThermometryUnit.KELVIN => _localizer["temperature_kelvin_fmt", extd.fCurrTemperature],
					};

					descriptions.Add(temp);

					// An unknown mask value adds an empty string. string.Join still puts a
					// separator before it, so the description then ends with a space.
					var mask = eventInfo.struAcsEventInfo.byMask switch
					{
						WearMaskEnum.NO => _localizer["mask_no"],
						WearMaskEnum.YES => _localizer["mask_yes"],
						_ => string.Empty
					};
					descriptions.Add(mask);
				}
			}

			if (eventInfo.dwMajor.IsAccessInOutEvent(eventInfo.dwMinor))
			{
				// The first write keeps the raw EVENT id, with empty settings and no description.
				// The second write, at the end of the method, carries the card, the person and the
				// ACCESS_IN or ACCESS_OUT1 id.
				var idle = new ApiEvent(eventId, internalType, (int)number, new IxrarenSettings<object>(),
										eventInfo.struTime.GetDateTime(), "");
				await _eventChannel.Writer.WriteAsync(idle);

				// Direction defaults to the reader number: reader 1 means in, any other reader
				// means out. For example, reader 2 gives ACCESS_OUT1.
				eventId = number == 1 ? "ACCESS_IN" : "ACCESS_OUT1";

				if (eventInfo.byAcsEventInfoExtend == 1)
				{
					var extd = eventInfo.pAcsEventInfoExtend.GetStructure<NET_DVR_ACS_EVENT_INFO_EXTEND>();

					// An in/out attendance status overrides the default direction. Any other
					// status keeps the direction taken from the reader number.
					eventId = extd.byAttendanceStatus switch
					{
						AttendanceStatus.CHECK_IN or
						AttendanceStatus.BREAK_IN or
						AttendanceStatus.OVERTIME_IN => "ACCESS_IN",
						AttendanceStatus.CHECK_OUT or
						AttendanceStatus.BREAK_OUT or
						AttendanceStatus.OVERTIME_OUT => "ACCESS_OUT1",
						_ => eventId,
					};

					var employeeId = extd.byEmployeeNo.ByteArrayToString();
					if (!string.IsNullOrWhiteSpace(employeeId))
					{
						// Maps the device employee number to an internal person through the person
						// links stored for this device serial. CancellationToken.None means the
						// lookup is not tied to the consumer's token. No match leaves the person
						// unset.
						var link = await _repository.GetLink<HikPersonLink>(
							c => c.PeopleLinks,
							_context.DeviceSerial,
							p => p.OuterId == employeeId, CancellationToken.None);
						if (link != null)
						{
							settings.SetPersonUid(link.InnerId);
						}
					}
				}

				// These two exact card strings add localized descriptions. They do so only on
				// access in/out events.
				switch (card)
				{
					case "18446744073709551613":
					{
						descriptions.Add(_localizer["superpassword_code"]);
						break;
					}
					case "18446744073709551614":
					{
						descriptions.Add(_localizer["duress_code"]);
						break;
					}
				}
			}
		}

		// For every event that is not an access in/out, eventId is still the EVENT hex form from
		// the start of the method. Descriptions are joined with single spaces.
		var ev = new ApiEvent(
			eventId,
			internalType,
			(int)number,
			settings,
			eventInfo.struTime.GetDateTime(),
			string.Join(' ', descriptions));
		await _eventChannel.Writer.WriteAsync(ev);
	}

	/// <summary>
	/// Dispatches on the runtime type of the ISAPI event. Temperature events go to the root unit as
	/// unit 0. Access-controller events follow the same pattern as processEvent. Any other type is
	/// only logged.
	/// </summary>
	private async Task processISAPIEvent(ISAPIAlarmEvent eventInfo)
	{
		if (eventInfo is ISAPIFaceTemperatureMeasurementEvent tempInfo)
		{
			var tempData = tempInfo.Data;

			// IsAbnormal picks an alarm id. Otherwise the reading is emitted as a log entry.
			var eventId = tempData.IsAbnormal ? "TEMPERATURE_ALARM" : "TEMPERATURE_LOG";

			_logger.LogTrace(DriverConsts.LogId, "[{0}] ISAPI event received: {id}. Unit: {unit} Serial: {serial}",
				nameof(EventApi), eventId, "AX_HIKVISION_ACS_ROOT", _context.DeviceSerial);

			var ev = new ApiEvent(
				eventId,
				"AX_HIKVISION_ACS_ROOT",
				0,
				new IxrarenSettings<object>(),
				tempInfo.EventDateTime,
				ApiExtensions.GetTempEventDescription(_localizer, tempData.ThermometryUnit, tempData.Temperature, tempData.Mask));
			await _eventChannel.Writer.WriteAsync(ev);
		}
		else if (eventInfo is ISAPIAccessControllerEvent acEvent)
		{
			var acData = acEvent.Data;

			// Same id format as the SDK path, built from the ISAPI major and sub event types.
			var eventId = $"EVENT{(uint)acEvent.Data.MajorEventType:X4}{acEvent.Data.SubEventType:X4}";
			var (internalType, number) = acEvent.GetDeviceInfo();

			_logger.LogTrace(DriverConsts.LogId, "[{0}] ISAPI event received: {id}. Unit: {unit} {number} Serial: {serial}",
				nameof(EventApi), eventId, internalType, number, _context.DeviceSerial);

			var settings = new IxrarenSettings<object>();
			var descriptions = new List<string>();

			var card = acData.Card;
			if (!string.IsNullOrWhiteSpace(card))
			{
				var identifier = _cardConverter.Convert(card);
				if (identifier != null)
				{
					settings.SetIdentifier(identifier);
				}
				else
				{
					_logger.LogWarning(DriverConsts.LogId, "[{0}] Failed to convert card: {card}", nameof(EventApi), card);
					identifier = new IxrarenIdentifier()
					{
						Id = new SmartCard()
						{
							Card = card
						}
					};
					settings.SetIdentifier(identifier);
				}
			}

			// Unlike the SDK path, there is no 31 threshold here. Any positive temperature adds
			// one combined description from GetTempEventDescription.
			if (acData.Temperature > 0)
			{
				descriptions.Add(ApiExtensions.GetTempEventDescription(_localizer, acData.ThermometryUnit, acData.Temperature, acData.Mask));
			}

			// The reader check is made here, together with the in/out test, instead of wrapping
			// the whole block.
			if (ApiExtensions.IsAccessInOutEvent(acData.MajorEventType, acData.SubEventType) && internalType == "AX_HIKVISION_ACS_READER")
			{
				var idle = new ApiEvent(eventId, internalType, (int)number, new IxrarenSettings<object>(),
					acEvent.EventDateTime, "");
				await _eventChannel.Writer.WriteAsync(idle);

				// Attendance status comes straight from the event data, with no extension flag to
				// check. The number-based fallback sits in the default arm, so reader 1 maps to
				// ACCESS_IN and others to ACCESS_OUT1.
				eventId = acEvent.Data.AttendanceStatus switch
				{
					ISAPIAttendanceStatus.CheckIn or
					ISAPIAttendanceStatus.BreakIn or
					ISAPIAttendanceStatus.OvertimeIn => "ACCESS_IN",
					ISAPIAttendanceStatus.CheckOut or
					ISAPIAttendanceStatus.BreakOut or
					ISAPIAttendanceStatus.OvertimeOut => "ACCESS_OUT1",
					_ => number == 1 ? "ACCESS_IN" : "ACCESS_OUT1",
				};

				switch (card)
				{
					case "18446744073709551613":
					{
						descriptions.Add(_localizer["superpassword_code"]);
						break;
					}
					case "18446744073709551614":
					{
						descriptions.Add(_localizer["duress_code"]);
						break;
					}
				}

				// The person lookup comes after the card descriptions here, but it still only sets
				// settings, so the order does not change the emitted event.
				var employeeId = acData.EmployeeNumber;
				if (!string.IsNullOrWhiteSpace(employeeId))
				{
					var link = await _repository.GetLink<HikPersonLink>(
						c => c.PeopleLinks,
						_context.DeviceSerial,
						p => p.OuterId == employeeId, CancellationToken.None);
					if (link != null)
					{
						settings.SetPersonUid(link.InnerId);
					}
				}
			}

			var ev = new ApiEvent(
				eventId,
				internalType,
				(int)number,
				settings,
				acEvent.EventDateTime,
				string.Join(' ', descriptions));
			await _eventChannel.Writer.WriteAsync(ev);
		}
		else
		{
			_logger.LogWarning(DriverConsts.LogId, "[{0}] Unsupported event type.", nameof(EventApi));
		}
	}

	/// <summary>
	/// Polls the work status until cancelled. lastStatus starts null, so every compared field
	/// differs on the first successful poll and is emitted. controllerLinkOk makes LINK_LOST and
	/// LINK_OK fire only on transitions.
	/// </summary>
	private async Task processStates(CancellationToken token)
	{
		NET_DVR_ACS_WORK_STATUS_V50? lastStatus = null;
		var controllerLinkOk = false;

		while (true)
		{
			try
			{
				// A new unmanaged buffer is allocated on each pass. It is freed when the try scope
				// ends, including on the continue after a failed call.
				var statusPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NET_DVR_ACS_WORK_STATUS_V50)));
				using var deferred = Defer.Make(() =>
				{
					Marshal.FreeHGlobal(statusPtr);
				});

				uint bytesReturned = 0;
				var res = HikSDK.NET_DVR_GetDVRConfig(_context.UserId, 2180u, -1, statusPtr,
					(uint)Marshal.SizeOf(typeof(NET_DVR_ACS_WORK_STATUS_V50)),
					ref bytesReturned);
				if (!res)
				{
					var lastError = HikSDK.NET_DVR_GetLastError();
					_logger.LogError(DriverConsts.LogId, "[{0}] Failed to get states. SDK error: {error}. Serial: {serial}",
						nameof(EventApi),
						lastError.ToString(),
						_context.DeviceSerial);

					// LINK_LOST is sent only after a previous success. Failures before the first
					// successful poll only log.
					if (controllerLinkOk)
					{
						var state = new ApiState(
							"LINK_LOST",
							"AX_HIKVISION_ACS_ROOT",
							UnitNumber: 0,
							IsActive: true);
						await _stateChannel.Writer.WriteAsync(state, token);
						controllerLinkOk = false;
					}

					// continue skips the delay at the bottom of the loop, so each failed poll
					// waits exactly one interval.
					await Task.Delay(_options.Value.StatePollingInterval, token);
					continue;
				}

				if (!controllerLinkOk)
				{
					var state = new ApiState(
						"LINK_OK",
						"AX_HIKVISION_ACS_ROOT",
						UnitNumber: 0,
						IsActive: true);
					await _stateChannel.Writer.WriteAsync(state);
					controllerLinkOk = true;
				}

				// The struct is copied out of the buffer before the deferred free runs at scope
				// end.
				var status = statusPtr.GetStructure<NET_DVR_ACS_WORK_STATUS_V50>();

				// Each handler writes only the fields that changed. lastStatus is updated only
				// after all six succeed. If one throws, the next poll compares against the older
				// status, and changes already written may be reported again.
				await processControllerStates(lastStatus, status, token);
				await processDoorStates(lastStatus, status, token);
				await processReaderStates(lastStatus, status, token);
				await processInputStates(lastStatus, status, token);
				await processOutputStates(lastStatus, status, token);
				await processCaseStates(lastStatus, status, token);

				lastStatus = status;
			}
			catch (OperationCanceledException)
			{
				break;
			}
			catch (System.Exception e)
			{
				_logger.LogError(DriverConsts.LogId, e, "[{0}] An error occurred while processing states. Serial: {serial}",
					nameof(EventApi),
					_context.DeviceSerial);
			}

			await Task.Delay(_options.Value.StatePollingInterval, token);
		}
	}

	/// <summary>
	/// prevStates is null on the first poll, so both comparisons are true and both states are
	/// emitted.
	/// </summary>
	private async ValueTask processControllerStates(NET_DVR_ACS_WORK_STATUS_V50? prevStates, NET_DVR_ACS_WORK_STATUS_V50 actualStates, CancellationToken token)
	{
		if (actualStates.byBatteryLowVoltage != prevStates?.byBatteryLowVoltage)
		{
			var state = new ApiState(
				"LOW_BATTERY",
				"AX_HIKVISION_ACS_ROOT",
				UnitNumber: 0,
				actualStates.byBatteryLowVoltage.ToBool());
			await _stateChannel.Writer.WriteAsync(state, token);
		}

		var powerStatus = actualStates.byPowerSupplyStatus;
		if (powerStatus != prevStates?.byPowerSupplyStatus)
		{
			// No default arm, so a power value other than these two throws. processStates catches
			// and logs it.
			var stateId = powerStatus switch
			{
				PowerSupplyStatus.ALTERNATING_CURRENT_SUPPLY => "ALT_POWER",
				PowerSupplyStatus.BATTERY_SUPPLY => "BAT_POWER",
			};

			var state = new ApiState(
				stateId,
				"AX_HIKVISION_ACS_ROOT",
				UnitNumber: 0,
				IsActive: true);
			await _stateChannel.Writer.WriteAsync(state, token);
		}
	}

	/// <summary>
	/// Door numbers are 1-based while the status arrays are 0-based. Door 1 reads index 0.
	/// </summary>
	private async ValueTask processDoorStates(NET_DVR_ACS_WORK_STATUS_V50? prevStates, NET_DVR_ACS_WORK_STATUS_V50 actualStates, CancellationToken token)
	{
		for (var doorNum = 1; doorNum <= _context.DeviceAbilities.DoorsCount; doorNum++)
		{
			var doorStatus = actualStates.byDoorStatus[doorNum - 1];
			if (doorStatus != prevStates?.byDoorStatus[doorNum - 1])
			{
				var stateId = doorStatus switch
				{
					DoorStatus.NORMAL => "DOOR_NORMAL",
					DoorStatus.NORMALLY_CLOSED => "DOOR_P_CLOSED",
					DoorStatus.NORMALLY_OPEN => "DOOR_P_OPEN",
					DoorStatus.SLEEP => "DOOR_P_SLEEP",
				};

				var state = new ApiState(
					stateId,
					"AX_HIKVISION_ACS_DOOR",
					doorNum,
					IsActive: true);
				await _stateChannel.Writer.WriteAsync(state, token);
			}

			var lockStatus = actualStates.byDoorLockStatus[doorNum - 1];
			if (lockStatus != prevStates?.byDoorLockStatus[doorNum - 1])
			{
				var isStateActive = true;
				// Lock values below 2 count as non-alarm. Moving from one of them to another, or
				// starting on one, emits nothing. Moving back from an alarm re-emits that alarm's
				// pair as inactive. For example, DAMAGE_SHORT followed by 0 sends LOCK_SHORT and
				// MAGNET_SHORT with IsActive false.
				if ((byte)lockStatus < 2)
				{
					if (prevStates == null ||
						(byte)prevStates.Value.byDoorLockStatus[doorNum - 1] < 2)
					{
						// continue moves to the next door. The door status for this door has
						// already been handled above.
						continue;
					}

					lockStatus = prevStates.Value.byDoorLockStatus[doorNum - 1];
					isStateActive = false;
				}

				// Every mapped lock value yields two states, one for the lock and one for the
				// magnet. Any other value of 2 or more has no arm and throws.
				var (doorLockStateId, doorMagnetStateId) = lockStatus switch
				{
					DoorLockStatus.ABNORMAL_ALARM => (
						"LOCK_EXCEPT",
						"MAGNET_EXCEPT"),
					DoorLockStatus.DAMAGE_BREAKING => (
						"LOCK_BREAK",
						"MAGNET_BREAK"),
					DoorLockStatus.DAMAGE_SHORT => (
						"LOCK_SHORT",
						"MAGNET_SHORT"),
				};

				var doorLockState = new ApiState(
					doorLockStateId,
					"AX_HIKVISION_ACS_DOOR",
					doorNum,
					isStateActive);
				await _stateChannel.Writer.WriteAsync(doorLockState, token);
				var doorMagnetState = new ApiState(
					doorMagnetStateId,
					"AX_HIKVISION_ACS_DOOR",
					doorNum,
					isStateActive);
				await _stateChannel.Writer.WriteAsync(doorMagnetState, token);
			}
		}
	}

	private async ValueTask processReaderStates(NET_DVR_ACS_WORK_STATUS_V50? prevStates, NET_DVR_ACS_WORK_STATUS_V50 actualStates, CancellationToken token)
	{
		// Reader numbers run over every reader of every door. For example, 2 doors with 2 readers
		// per door give readers 1 to 4, read from indexes 0 to 3.
		var readersCount = _context.DeviceAbilities.DoorsCount * _context.DeviceAbilities.ReadersPerDoor;
		for (var readerNum = 1; readerNum <= readersCount; readerNum++)
		{
			var readerTamper = actualStates.byCardReaderAntiDismantleStatus[readerNum - 1];
			if (readerTamper != prevStates?.byCardReaderAntiDismantleStatus[readerNum - 1])
			{
				// Tamper is active while the anti-dismantle status reads OPEN. Other values report
				// it inactive.
				var isStateActive = readerTamper == ByteToOpenCloseEnum.OPEN;
				var state = new ApiState(
					"READER_TAMPER",
					"AX_HIKVISION_ACS_READER",
					readerNum,
					isStateActive);
				await _stateChannel.Writer.WriteAsync(state, token);
			}

			var readerVerifyMode = actualStates.byCardReaderVerifyMode[readerNum - 1];
			if (readerVerifyMode != prevStates?.byCardReaderVerifyMode[readerNum - 1])
			{
				// Only card verification gets its own id. Every other verify mode is reported as
				// READER_MODE_OTHER.
				var stateId = readerVerifyMode == VerifyMethod.CARD ?
					"READER_MODE_CARD" :
					"READER_MODE_OTHER";

				var state = new ApiState(
					stateId,
					"AX_HIKVISION_ACS_READER",
					readerNum,
					IsActive: true);
				await _stateChannel.Writer.WriteAsync(state, token);
			}
		}
	}

	private async ValueTask processInputStates(NET_DVR_ACS_WORK_STATUS_V50? prevStates, NET_DVR_ACS_WORK_STATUS_V50 actualStates, CancellationToken token)
	{
		// Inputs, outputs and case sensors use the 0-based array index directly as the unit
		// number, unlike doors and readers.
		for (var inputNum = 0; inputNum < _context.DeviceAbilities.InputsCount; inputNum++)
		{
			var inputArmed = actualStates.bySetupAlarmStatus[inputNum];
			if (inputArmed != prevStates?.bySetupAlarmStatus[inputNum])
			{
				var stateId = inputArmed == ByteToArmDisarm.ARMED ? 
					"INPUT_ARMED" : 
					"INPUT_DISARMED";

				var state = new ApiState(
					stateId,
					"AX_HIKVISION_ACS_INPUT",
					inputNum,
					IsActive: true);
				await _stateChannel.Writer.WriteAsync(state, token);
			}

			var inputAlarm = actualStates.byAlarmInStatus[inputNum];
			if (inputAlarm != prevStates?.byAlarmInStatus[inputNum])
			{
				// The alarm state is active only while the input reads ALARM. Arming changes are
				// reported separately as INPUT_ARMED or INPUT_DISARMED, both with IsActive true.
				var state = new ApiState(
					"INPUT_ALARM",
					"AX_HIKVISION_ACS_INPUT",
					inputNum,
					inputAlarm == ByteToAlarmEnum.ALARM);
				await _stateChannel.Writer.WriteAsync(state, token);
			}
		}
	}

	private async ValueTask processOutputStates(NET_DVR_ACS_WORK_STATUS_V50? prevStates, NET_DVR_ACS_WORK_STATUS_V50 actualStates, CancellationToken token)
	{
		for (var outputNum = 0; outputNum < _context.DeviceAbilities.OutputsCount; outputNum++)
		{
			var outputState = actualStates.byAlarmOutStatus[outputNum];
			if (outputState != prevStates?.byAlarmOutStatus[outputNum])
			{
				// An output reading ALARM is reported as ON. Any other value is reported as OFF,
				// always with IsActive true.
				var stateId = outputState == ByteToAlarmEnum.ALARM ?
					"ON" :
					"OFF";

				var state = new ApiState(
					stateId,
					"AX_HIKVISION_ACS_OUTPUT",
					outputNum,
					IsActive: true);
				await _stateChannel.Writer.WriteAsync(state, token);
			}
		}
	}

	private async ValueTask processCaseStates(NET_DVR_ACS_WORK_STATUS_V50? prevStates, NET_DVR_ACS_WORK_STATUS_V50 actualStates, CancellationToken token)
	{
		for (var sensorNum = 0; sensorNum < _context.DeviceAbilities.CaseSensorsCount; sensorNum++)
		{
			var caseState = actualStates.byCaseStatus[sensorNum];
			if (caseState != prevStates?.byCaseStatus[sensorNum])
			{
				// A case sensor reading YES is reported as ON. Any other value is reported as OFF.
				var stateId = caseState == ByteToBoolEnum.YES ?
					"ON" :
					"OFF";

				var state = new ApiState(
					stateId,
					"AX_HIKVISION_ACS_CASE",
					sensorNum,
					IsActive: true);
				await _stateChannel.Writer.WriteAsync(state, token);
			}
		}
	}
}
