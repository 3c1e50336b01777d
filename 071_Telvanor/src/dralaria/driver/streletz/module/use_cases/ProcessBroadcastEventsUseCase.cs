/*
 * Reads the gateway's stream of broadcast envelopes one at a time and turns each into changes on
 * the driver's unit tree and writes to the data bus. ExecuteAsync reads envelopes in order and
 * hands each one to ProcessEventAsync, which deserializes the JSON payload according to the event
 * name and routes it to a handler for that payload kind. Handlers find units by GUID through the
 * root node. They map gateway state codes, analog readings, event records and connection flags
 * onto driver states, alarm levels and event names. They then write either an event or the unit's
 * updated current-state list to root.DataBus. Failures are caught per envelope and per item,
 * logged and skipped, so one bad record does not stop the stream.
 */
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System.Text;
using System.Text.Json;

using Telvanor.StreletzIntegral.Api.Types;

namespace dralaria.driver.streletz.module.use_cases;

/// <summary>
/// Use case for processing broadcast events from Streletz Gateway.
/// Handles state updates, geodata, events, alarms, and other broadcast messages.
/// </summary>
public sealed class ProcessBroadcastEventsUseCase
{
	/// <summary>
	/// This is the class's only field, so nothing is carried between envelopes and every handler
	/// works only from the root node passed in.
	/// </summary>
	private readonly ILogger<ProcessBroadcastEventsUseCase> _logger;

	public ProcessBroadcastEventsUseCase(
		ILogger<ProcessBroadcastEventsUseCase> logger
	)
	{
		_logger = logger;
	}

	/// <summary>
	/// Main method to execute use case - starts processing broadcast events
	/// </summary>
	public async Task ExecuteAsync(
		RootNode<IStreletzGateway> root,
		IStringLocalizer localizer,
		CancellationToken token
	)
	{
		_logger.LogDebug(
			DriverConst.LogId,
			"Enter ExecuteAsync: RootHasApi={HasApi}, IsCancellationRequested={IsCancelled}",
			root.DeviceLogic != null,
			token.IsCancellationRequested
		);

		var api = root.DeviceLogic;
		// Without DeviceLogic there is no broadcast source, so the method logs a warning and
		// returns a completed task without processing anything.
		if (api == null)
		{
			_logger.LogWarning(
				DriverConst.LogId,
				"API not available for broadcast event processing"
			);
			return;
		}

		try
		{
			_logger.LogInformation(
				DriverConst.LogId,
				"Starting broadcast event processing"
			);

			// Each envelope is awaited to completion before the next is read, so updates for the
			// same unit are applied in arrival order. The loop ends when the reader completes or
			// the token is cancelled; cancellation surfaces as OperationCanceledException, which
			// the first catch logs at information level.
			await foreach (var envelope in api.BroadcastEvents.ReadAllAsync(token))
			{
				await ProcessEventAsync(root, envelope, localizer, token);
			}
		}
		catch (OperationCanceledException)
		{
			_logger.LogInformation(
				DriverConst.LogId,
				"Broadcast event processing cancelled"
			);
		}
		catch (Exception ex)
		{
			// ProcessEventAsync catches its own errors, so only failures from reading the stream
			// arrive here; reaching this catch ends the call and the loop is not entered again.
			_logger.LogError(
				DriverConst.LogId,
				ex,
				"Error processing broadcast events"
			);
		}
		finally
		{
			_logger.LogDebug(DriverConst.LogId, "Exit ExecuteAsync");
		}
	}

	/// <summary>
	/// Processes single broadcast event
	/// </summary>
	private async Task ProcessEventAsync(
		RootNode<IStreletzGateway> root,
		BroadcastEnvelope envelope,
		IStringLocalizer localizer,
		CancellationToken token
	)
	{
		try
		{
			var payload = envelope.Payload;
			// A null payload is dropped before the switch, so no handler ever receives null input.
			if (payload == null)
			{
				_logger.LogWarning(
					DriverConst.LogId,
					"Received null payload for event {EventName}, skipping",
					envelope.EventName
				);
				return;
			}

			// Deserialize payload based on event type and route to appropriate handler
			switch (envelope.EventName)
			{
				case "broadcastObjectStateItems":
					// The JSON text comes from payload.ToString(), and "[]" is used only if that
					// call returns null. Malformed JSON throws from Deserialize and lands in the
					// catch at the end, which drops only this envelope. A JSON null literal
					// deserializes to null, and the is-not-null check then skips the handler.
					var states = JsonSerializer.Deserialize<List<Telvanor.StreletzIntegral.Api.Types.State>>(
						payload.ToString() ?? "[]"
					);
					if (states is not null)
						await ProcessStateUpdatesAsync(root, states, localizer, token);
					break;

				case "broadcastGeoData":
					var geodata = JsonSerializer.Deserialize<List<Geodata>>(
						payload.ToString() ?? "[]"
					);
					if (geodata is not null)
						await ProcessGeodataUpdatesAsync(root, geodata, localizer, token);
					break;

				case "broadcastAnalogValuesInfos":
					var analogValues = JsonSerializer.Deserialize<List<AnalogValuesObject>>(
						payload.ToString() ?? "[]"
					);
					if (analogValues is not null)
						await ProcessAnalogValueUpdatesAsync(root, analogValues, localizer, token);
					break;

				case "broadcastEventInfoItems":
					var events = JsonSerializer.Deserialize<List<EventInfo>>(
						payload.ToString() ?? "[]"
					);
					if (events is not null)
						await ProcessEventUpdatesAsync(root, events, localizer, token);
					break;

				case "broadcastSystemConnectionState":
					// This event carries a single object rather than a list, so the fallback is
					// "{}" and the handler gets one record for the whole system.
					var sysState = JsonSerializer.Deserialize<SystemConnectionStateInfo>(
						payload.ToString() ?? "{}"
					);
					if (sysState is not null)
						await ProcessSystemConnectionStateAsync(root, sysState, localizer, token);
					break;

				case "broadcastSegmentConnectionState":
					var segStates = JsonSerializer.Deserialize<List<SegmentConnectionStateInfo>>(
						payload.ToString() ?? "[]"
					);
					if (segStates is not null)
						await ProcessSegmentConnectionStatesAsync(root, segStates, localizer, token);
					break;

				case "broadcastServerTime":
					// Server time update - log for debugging but no action needed
					_logger.LogTrace(
						DriverConst.LogId,
						"Server time update: {ServerTime}",
						payload.ToString()
					);
					break;

				// These names are recognized but change no units and write nothing to the bus;
				// they differ from the default branch only in the log text.
				case "broadcastReloadFullProject":
				case "broadcastGeoDataInitial":
				case "broadcastNodesChanged":
				case "broadcastAnalogValuesStates":
					// These events are informational - log for debugging
					_logger.LogDebug(
						DriverConst.LogId,
						"Informational broadcast event: {EventName}",
						envelope.EventName
					);
					break;

				default:
					_logger.LogDebug(
						DriverConst.LogId,
						"Unhandled broadcast event: {EventName}",
						envelope.EventName
					);
					break;
			}
		}
		catch (Exception ex)
		{
			// This catch covers deserialization and handler errors for this envelope alone, so
			// ExecuteAsync goes on to read the next one.
			_logger.LogError(
				DriverConst.LogId,
				ex,
				"Failed to process broadcast event {EventName}",
				envelope.EventName
			);
		}
	}

	// Processing methods for different event types

	private async Task ProcessStateUpdatesAsync(
		RootNode<IStreletzGateway> root,
		List<Telvanor.StreletzIntegral.Api.Types.State> states,
		IStringLocalizer localizer,
		CancellationToken token
	)
	{
		// Items are handled independently: an unknown ObjectGuid or an exception skips only that
		// item, and later items in the same batch still apply.
		foreach (var state in states)
		{
			try
			{
				// Find unit by device ID
				var unit = root.GetUnitByDeviceId(state.ObjectGuid);
				if (unit == null)
				{
					_logger.LogWarning(
						DriverConst.LogId,
						"Unit not found for state update: {ObjectGuid}",
						state.ObjectGuid
					);
					continue;
				}

				// Apply state to unit
				await ApplyStateToUnitAsync(
					root,
					unit,
					state,
					localizer,
					token
				);

				// This line runs after ApplyStateToUnitAsync whether or not that call wrote
				// anything to the bus, so it does not prove that the unit's state changed.
				_logger.LogDebug(
					DriverConst.LogId,
					"Updated state for unit {UnitUid}: StateCode={StateCode}, State={State}",
					unit.Uid,
					state.ObjectStateCode,
					state.ObjectState
				);
			}
			catch (Exception ex)
			{
				_logger.LogError(
					DriverConst.LogId,
					ex,
					"Failed to process state update for {ObjectGuid}",
					state.ObjectGuid
				);
			}
		}
	}

	/// <summary>
	/// Writes one SYS_INFO event per geodata item on the matching unit instead of changing its
	/// state. The coordinates are carried both in the readable description and as typed values in
	/// the settings.
	/// </summary>
	private async Task ProcessGeodataUpdatesAsync(
		RootNode<IStreletzGateway> root,
		List<Geodata> geodata,
		IStringLocalizer localizer,
		CancellationToken token
	)
	{
		foreach (var geoData in geodata)
		{
			try
			{
				var unit = root.GetUnitByDeviceId(geoData.ObjectGuid);
				if (unit == null)
				{
					_logger.LogWarning(
						DriverConst.LogId,
						"Unit not found for geodata update: {ObjectGuid}",
						geoData.ObjectGuid
					);
					continue;
				}

				// Create location description
				var locationDescription = $"Location: Lat={geoData.Latitude:F6}, Lon={geoData.Longitude:F6}";
				if (geoData.Altitude != 0)
				{
					locationDescription += $", Alt={geoData.Altitude:F1}m";
				}

				// TimePoint is stored as text, or "Unknown" when absent, while latitude,
				// longitude, altitude and the two flags keep their own types.
				var settings = SettingsExtension.CreateSettings<object>(new Dictionary<string, object>
				{
					["latitude"] = geoData.Latitude,
					["longitude"] = geoData.Longitude,
					["altitude"] = geoData.Altitude,
					["time_point"] = geoData.TimePoint?.ToString() ?? "Unknown",
					["gnss_on"] = geoData.GnssOn,
					["coordinates_fixed"] = geoData.CoordinatesFixed
				});

				// The event title is looked up under the lowercased event name. The timestamp is
				// the device's TimePoint, or local DateTime.Now when that is missing.
				var evt = EventExtension.CreateEvent(
					unit,
					StreletzEvents.SYS_INFO,
					localizer[StreletzEvents.SYS_INFO.ToLower()],
					locationDescription,
					settings,
					geoData.TimePoint ?? DateTime.Now
				);

				// The write comes before the debug log, so if the write throws, the item is
				// reported only through the catch below.
				await root.DataBus.Write(evt, token);

				_logger.LogDebug(
					DriverConst.LogId,
					"Updated geodata for unit {UnitUid}: Lat={Lat:F6}, Lon={Lon:F6}",
					unit.Uid,
					geoData.Latitude,
					geoData.Longitude
				);
			}
			catch (Exception ex)
			{
				_logger.LogError(
					DriverConst.LogId,
					ex,
					"Failed to process geodata update for {ObjectGuid}",
					geoData.ObjectGuid
				);
			}
		}	}

		/// <summary>
		/// Handles analog values updates (temperature, battery voltage, faults)
		/// </summary>
		/// <param name="root">Root node representing the gateway connection</param>
		/// <param name="analogValues">List of analog values objects to process</param>
		/// <param name="localizer">Localizer for event messages</param>
		/// <param name="token">Cancellation token</param>
		private async Task ProcessAnalogValueUpdatesAsync(
			RootNode<IStreletzGateway> root,
			List<AnalogValuesObject> analogValues,
			IStringLocalizer localizer,
			CancellationToken token
		)
		{
			// Each item must pass three checks in order: a GUID on AvInfo, a known unit and a
			// non-null AvState. Failing any of them logs a warning and moves on to the next item.
			foreach (var analogValue in analogValues)
			{
				try
				{
					// Find device unit by GUID
					if (analogValue.AvInfo?.ObjectGuid == null)
					{
						_logger.LogWarning(
							DriverConst.LogId,
							"Analog value info has null ObjectGuid, skipping"
						);
						continue;
					}

					// AvInfo cannot be null here, because the null-conditional check above covers
					// both AvInfo and its ObjectGuid.
					var unit = root.GetUnitByDeviceId(analogValue.AvInfo.ObjectGuid);
					if (unit == null)
					{
						_logger.LogWarning(
							DriverConst.LogId,
							"Unit not found for analog values: {ObjectGuid}",
							analogValue.AvInfo.ObjectGuid
						);
						continue;
					}

					// Extract analog values state
					var state = analogValue.AvState;
					if (state == null)
					{
						_logger.LogWarning(
							DriverConst.LogId,
							"State is null for analog values: {ObjectGuid}",
							analogValue.AvInfo.ObjectGuid
						);
						continue;
					}

					// Create enriched event description with analog values information
					var description = CreateAnalogValueDescription(state, unit);

					// Determine event type based on fault/alarm conditions
					var (eventType, isAlert) = DetermineAnalogValueEventType(state);

					// Create event settings with analog value metadata
					var eventSettings = SettingsExtension.CreateSettings<object>(new Dictionary<string, object>
					{
						["temperature"] = state.Temp ?? "Unknown",
						["battery_voltage"] = state.OP ?? "Unknown",
						["battery_color"] = state.OPcolor ?? "Unknown",
						["fault_description"] = state.Fault ?? "None",
						["fault_color"] = state.FaultColor ?? "Unknown",
						["actuality"] = state.Actuality ?? "Unknown",
						["time_point"] = state.TimePoint?.ToString() ?? "Unknown",
						["is_alert"] = isAlert
					});

					// Create and write event to data bus
					var evt = EventExtension.CreateEvent(
						unit,
						eventType,
						localizer[eventType.ToLower()],
						description,
						eventSettings,
						state.TimePoint ?? DateTime.Now
					);

					// The analog event is written for every valid item; the ALARM state below is
					// an extra step taken only when isAlert is true.
					await root.DataBus.Write(evt, token);

					// Update unit state if alert condition detected
					if (isAlert)
					{
						// Only an ALARM state at Critical level is merged in; other active states
						// are left as they are. The list is written to the bus only when Update
						// returns true.
						var alertState = StateExtension.CreateState(
							unit,
							StreletzStates.ALARM,
							localizer["st_" + StreletzStates.ALARM.ToLower()],
							true,
							AlarmLevel.Critical
						);

						if (unit.ListCurrentStates.Update(alertState))
						{
							await root.DataBus.Write(unit.ListCurrentStates, token);
						}
					}

					_logger.LogDebug(
						DriverConst.LogId,
						"Processed analog value for unit {UnitUid}: Temp={Temp}, Battery={Battery}, Alert={IsAlert}",
						unit.Uid,
						state.Temp,
						state.OP,
						isAlert
					);
				}
				catch (Exception ex)
				{
					_logger.LogError(
						DriverConst.LogId,
						ex,
						"Failed to process analog values for device {ObjectGuid}",
						analogValue.AvInfo?.ObjectGuid
					);
				}
			}
		}

		/// <summary>
		/// Picks a target unit, classifies the record and writes at most one event per EventInfo.
		/// This handler never changes unit states.
		/// </summary>
		private async Task ProcessEventUpdatesAsync(
			RootNode<IStreletzGateway> root,
			List<EventInfo> events,
			IStringLocalizer localizer,
			CancellationToken token
		)
		{
			foreach (var eventInfo in events)
			{
				try
				{
					// Try to find the specific device first, then partition, then fall back to root
					var unit = root.GetUnitByDeviceId(eventInfo.SensorGuid);
					// The lookup order is sensor, then partition when its GUID is set, then root.
					// For example, an unknown sensor with a known partition attaches the event to
					// the partition. With a Guid.Empty partition the event goes straight to root,
					// so an unmatched event is still delivered, credited to the gateway itself.
					if (unit == null && eventInfo.PartitionGuid != Guid.Empty)
					{
						unit = root.GetUnitByDeviceId(eventInfo.PartitionGuid);
					}

					// Fall back to gateway root if no specific device/partition found
					if (unit == null)
					{
						unit = root;
						_logger.LogWarning(
							DriverConst.LogId,
							"No specific unit found for event: {}",
							eventInfo.ToPrettyString()
						);
					}

					// Classify event type for proper IXRAREN forwarding
					var eventClassification = ClassifyEvent(eventInfo);

					// Map to appropriate IXRAREN event type
					var ixrarenEventName = GetIxrarenEventName(eventClassification, eventInfo);

					// Create enriched event description
					var description = CreateEnrichedEventDescription(eventInfo);

					// Create event settings with Streletz-specific metadata
					var eventSettings = SettingsExtension.CreateSettings<object>(new Dictionary<string, object>
					{
						["original_event_id"] = eventInfo.EventId,
						["event_type"] = eventInfo.EventType,
						["device_type"] = eventInfo.DeviceType,
						["device_subtype"] = eventInfo.DeviceSubType,
						["is_restored"] = eventInfo.IsEventRestored,
						["event_class"] = eventInfo.EventClassType.ToString(),
						["sensor_number"] = eventInfo.SensorNumber,
						["user_guid"] = eventInfo.UserGuid.ToString(),
						["user_number"] = eventInfo.UserNumber,
						["partition_guid"] = eventInfo.PartitionGuid.ToString(),
						["event_time"] = eventInfo.EventTime,
						["color"] = eventInfo.Color,
						["hex_data"] = eventInfo.Hex
					});

					// Parse event time for proper IXRAREN timestamping
					if (!DateTime.TryParse(eventInfo.EventTime, out var eventTimestamp))
					{
						// DateTime.TryParse uses the current culture, so the EventTime formats it
						// accepts depend on the host. On failure local now is used, while the raw
						// string is still kept in the settings as event_time.
						eventTimestamp = DateTime.Now;
						_logger.LogWarning(
							DriverConst.LogId,
							"Failed to parse EventTime '{EventTime}' for event {EventId}, using current time",
							eventInfo.EventTime,
							eventInfo.EventId
						);
					}

					// Create IXRAREN event with proper classification
					var evt = EventExtension.CreateEvent(
						unit,
						ixrarenEventName,
						localizer[ixrarenEventName.ToLower()],
						description,
						eventSettings,
						eventTimestamp
					);

					await root.DataBus.Write(evt, token);

					// Log critical events for security monitoring
					if (eventClassification == EventClassification.PanicAlarm)
					{
						// Only PanicAlarm logs at critical level, and security and fire alarms log
						// warnings. Technological alarms and all restored classes get only the
						// debug line below.
						_logger.LogCritical(
							DriverConst.LogId,
							"PANIC ALARM: Event {EventId} from device {DeviceDescription} - User {UserNumber}",
							eventInfo.EventId,
							eventInfo.DeviceDescription,
							eventInfo.UserNumber
						);
					}
					else if (eventClassification == EventClassification.SecurityAlarm ||
							 eventClassification == EventClassification.FireAlarm)
					{
						_logger.LogWarning(
							DriverConst.LogId,
							"ALARM: {EventDescription} - Device: {DeviceDescription}",
							eventInfo.EventDescription,
							eventInfo.DeviceDescription
						);
					}

					_logger.LogDebug(
						DriverConst.LogId,
						"Processed event {EventId} for unit {UnitUid}: {EventDescription}",
						eventInfo.EventId,
						unit.Uid,
						eventInfo.EventDescription
					);
				}
				catch (Exception ex)
				{
					_logger.LogError(
						DriverConst.LogId,
						ex,
						"Failed to process event {EventId} for device {SensorGuid}",
						eventInfo.EventId,
						eventInfo.SensorGuid
					);
				}
			}
		}

		/// <summary>
		/// The system state affects only the root unit: all of its active states are disabled, then
		/// CONNECTED or DISCONNECTED is set. For example, AreAllConnectionsNormal false gives
		/// DISCONNECTED at Critical, and true gives CONNECTED at Normal.
		/// </summary>
		private async Task ProcessSystemConnectionStateAsync(
			RootNode<IStreletzGateway> root,
			SystemConnectionStateInfo sysState,
			IStringLocalizer localizer,
			CancellationToken token
		)
		{
			try
			{
				var state = sysState.AreAllConnectionsNormal ? StreletzStates.CONNECTED : StreletzStates.DISCONNECTED;
				var alarmLevel = sysState.AreAllConnectionsNormal ? AlarmLevel.Normal : AlarmLevel.Critical;

				// Disable other active states
				var activeStates = root.ListCurrentStates.StatesCollection
					.Where(s => s.IsActive)
					.Select(s => s.State)
					.ToList();

				// Disabling is skipped when nothing is active. Whether the bus write below happens
				// depends only on the result of Update.
				if (activeStates.Any())
				{
					StateExtension.DisableStates(root.ListCurrentStates, activeStates);
				}

				// Create connection state
				var connectionState = StateExtension.CreateState(
					root,
					state,
					localizer["st_" + state.ToLower()],
					true,
					alarmLevel
				);

				// Update state if changed
				if (root.ListCurrentStates.Update(connectionState))
				{
					await root.DataBus.Write(root.ListCurrentStates, token);
				}

				_logger.LogInformation(
					DriverConst.LogId,
					"System connection state updated: {State} (AllNormal: {AllNormal}, ServerState: {ServerState})",
					state,
					sysState.AreAllConnectionsNormal,
					sysState.ServerConnectionState
				);

				// Log status text for debugging
				if (!string.IsNullOrEmpty(sysState.StatusText))
				{
					_logger.LogDebug(
						DriverConst.LogId,
						"System status: {StatusText}",
						sysState.StatusText
					);
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(
					DriverConst.LogId,
					ex,
					"Failed to process system connection state"
				);
			}
		}

		private async Task ProcessSegmentConnectionStatesAsync(
			RootNode<IStreletzGateway> root,
			List<SegmentConnectionStateInfo> segStates,
			IStringLocalizer localizer,
			CancellationToken token
		)
		{
			foreach (var segmentState in segStates)
			{
				try
				{
					// Find the corresponding driver unit by device ObjectGuid
					var segment = root.GetUnitByDeviceId(segmentState.ObjectGuid);

					if (segment == null)
					{
						_logger.LogWarning(
							DriverConst.LogId,
							"Segment unit not found for GUID {ObjectGuid}",
							segmentState.ObjectGuid
						);
						continue;
					}

					// Determine connection state based on Streletz SegmentConnectionState
					// Connected: IsStarted = true AND no errors
					// Disconnected: IsStarted = false OR has errors (hardware/device)
					var hasErrors = segmentState.HardwareServerError || segmentState.DeviceConnectionError;
					var isConnected = segmentState.IsStarted && !hasErrors;

					var state = isConnected ? StreletzStates.CONNECTED : StreletzStates.DISCONNECTED;
					var alarmLevel = hasErrors ? AlarmLevel.Critical : AlarmLevel.Normal;

					// Disable other active states on this segment
					var activeStates = segment.ListCurrentStates.StatesCollection
						.Where(s => s.IsActive)
						.Select(s => s.State)
						.ToList();

					if (activeStates.Any())
					{
						StateExtension.DisableStates(segment.ListCurrentStates, activeStates);
					}

					// Create connection state
					var connectionState = StateExtension.CreateState(
						segment,
						state,
						localizer["st_" + state.ToLower()],
						true,
						alarmLevel
					);

					// Update state if changed
					if (segment.ListCurrentStates.Update(connectionState))
					{
						// Segment state lists go through root.DataBus, the same bus used for every
						// unit.
						await root.DataBus.Write(segment.ListCurrentStates, token);
					}

					_logger.LogInformation(
						DriverConst.LogId,
						"Segment {SegmentUid} connection state updated: {State} (Started: {IsStarted}, HwError: {HwError}, DevError: {DevError})",
						segment.Uid,
						state,
						segmentState.IsStarted,
						segmentState.HardwareServerError,
						segmentState.DeviceConnectionError
					);

					// Log error message if present
					if (!string.IsNullOrEmpty(segmentState.ErrorMessage))
					{
						_logger.LogWarning(
							DriverConst.LogId,
							"Segment {SegmentUid} error: {ErrorMessage}",
							segment.Uid,
							segmentState.ErrorMessage
						);
					}
				}
				catch (Exception ex)
				{
					_logger.LogError(
						DriverConst.LogId,
						ex,
						"Failed to process connection state for segment {ObjectGuid}",
						segmentState.ObjectGuid
					);
				}
			}
		}

		// Helper methods

	private async Task ApplyStateToUnitAsync(
		RootNode<IStreletzGateway> root,
		IUnit unit,
		Telvanor.StreletzIntegral.Api.Types.State apiState,
		IStringLocalizer localizer,
		CancellationToken token
	)
	{
		// Map API state to driver state
		var (driverState, alarmLevel) = MapApiStateToDriverState(apiState, unit);

		// An empty mapped state leaves the unit untouched. Otherwise anyDisabled combines the
		// disable result and the update result, so the list is written if either step reported a
		// change.
		if (!string.IsNullOrEmpty(driverState))
		{
			// Get all active state names
			var activeStates = unit.ListCurrentStates.StatesCollection
				.Where(s => s.IsActive)
				.Select(s => s.State);

			// Disable active states
			var anyDisabled = StateExtension.DisableStates(unit.ListCurrentStates, activeStates);

			// Create new state
			var newState = StateExtension.CreateState(
				unit,
				driverState,
				localizer["st_" + driverState.ToLower()],
				true,
				alarmLevel
			);

			// Update state
			anyDisabled |= unit.ListCurrentStates.Update(newState);

			if (anyDisabled)
			{
				await root.DataBus.Write(unit.ListCurrentStates, token);
			}
		}
	}

		/// <summary>
		/// The two switches are independent: the alarm level depends only on ObjectStateCode, while
		/// the state name also depends on the unit type and flags. For example, code 8 gives
		/// Warning but falls through to a NORMAL state. Code 4 gives (CRACKED, Critical) when
		/// Flags.Break is true and (FAULT, Critical) otherwise. Code 6 or any unlisted value gives
		/// (NORMAL, Normal).
		/// </summary>
		private (string driverState, AlarmLevel alarmLevel) MapApiStateToDriverState(
			Telvanor.StreletzIntegral.Api.Types.State apiState,
			IUnit unit
		)
		{
			// Map alarm level
			var alarmLevel = apiState.ObjectStateCode switch
			{
				4 => AlarmLevel.Critical,    // Damaged
				8 => AlarmLevel.Warning,     // Hidden  
				9 => AlarmLevel.Critical,    // Alarm
				_ => AlarmLevel.Normal
			};

			// Map state based on ObjectStateCode and Flags
			var driverState = apiState.ObjectStateCode switch
			{
				0 => StreletzStates.DISCONNECTED, // Off
				1 => unit.InternalType == "AX_STRELETZ_PARTITION"
					   || unit.InternalType == "AX_STRELETZ_GLOBAL_ZONE_GROUP"
					   ? apiState.Flags?.DelaysGuardOn == true ? StreletzStates.ARM : StreletzStates.NORMAL
					   : StreletzStates.NORMAL,     // On
				2 => unit.InternalType == "AX_STRELETZ_PARTITION"
					   || unit.InternalType == "AX_STRELETZ_GLOBAL_ZONE_GROUP"
					   ? StreletzStates.DISARM : StreletzStates.NORMAL,    // Disarmed
				3 => unit.Type == UnitType.Area ? StreletzStates.ACTIVE : StreletzStates.NORMAL, // Hidden for territory
				4 => apiState.Flags?.Break == true ? StreletzStates.CRACKED : StreletzStates.FAULT,  // Damaged
				5 => unit.InternalType == "AX_STRELETZ_PARTITION"
					   || unit.InternalType == "AX_STRELETZ_GLOBAL_ZONE_GROUP"
					   ? StreletzStates.ARM : StreletzStates.NORMAL,    // Armed
				7 => unit.InternalType == "AX_STRELETZ_GROUP_OUTPUTS" ? StreletzStates.ACTIVE :
					unit.InternalType == "AX_STRELETZ_RROP_RADIO_RELAY" ? StreletzStates.ACTIVE :
					unit.InternalType == "AX_STRELETZ_IO_DEVICE_RELAY" ? StreletzStates.ACTIVE :
					apiState.Flags?.Activation == true ? StreletzStates.ACCESS_IN : StreletzStates.NORMAL,
				9 => apiState.Flags?.WarningPanic == true ? StreletzStates.ALARM :
					 apiState.Flags?.WarningFire == true ? StreletzStates.ALARM :
					 apiState.Flags?.WarningTechnological == true ? StreletzStates.ALARM :
					 apiState.Flags?.WarningGuard == true ? StreletzStates.ALARM :
					 StreletzStates.ALARM,  // Alarm
				_ => StreletzStates.NORMAL
			};

			// Partitions and global zone groups get ARM or DISARM for codes 1, 2 and 5, and code 1
			// becomes ARM only when DelaysGuardOn is true; other units get NORMAL. Code 7 gives
			// ACTIVE for the three output or relay types, and otherwise ACCESS_IN only when
			// Activation is set. Every branch of code 9 yields ALARM, whichever warning flag is
			// set.
			return (driverState, alarmLevel);
		}

		/// <summary>
		/// Creates descriptive text for analog values event with all relevant information
		/// </summary>
		private string CreateAnalogValueDescription(AnalogValuesState state, IUnit unit)
		{
			// For example, Temp "21.5", OP "12.1", OPcolor "orangeredColor" and an empty Fault and
			// Actuality give "Analog Values Update | Temp: 21.5°C | Battery: 12.1V (LOW)". Values
			// of "0" or the dash literal are treated as absent.
			var description = new StringBuilder();
			description.Append("Analog Values Update");

			// Add temperature if available and not default
			if (!string.IsNullOrEmpty(state.Temp) && state.Temp != "0" && state.Temp != "—")
			{
				description.Append($" | Temp: {state.Temp}°C");
			}

			// Add battery voltage if available and not default
			if (!string.IsNullOrEmpty(state.OP) && state.OP != "0" && state.OP != "—")
			{
				description.Append($" | Battery: {state.OP}V");
				
				// Mark battery as low if orange/red
				if (state.OPcolor == "orangeredColor")
				{
					// The LOW marker appears only when a voltage is printed, whereas
					// DetermineAnalogValueEventType raises an alert on the color alone.
					description.Append(" (LOW)");
				}
			}

			// Add fault information if present
			if (!string.IsNullOrEmpty(state.Fault) && state.Fault != "Норма")
			{
				description.Append($" | Fault: {state.Fault}");
			}

			// Add actuality timestamp info
			if (!string.IsNullOrEmpty(state.Actuality))
			{
				description.Append($" | Status: {state.Actuality}");
			}

			return description.ToString();
		}

		/// <summary>
		/// Determines IXRAREN event type and alarm status based on analog values
		/// </summary>
		private (string eventType, bool isAlert) DetermineAnalogValueEventType(AnalogValuesState state)
		{
			// Check for fault condition - any non-normal fault triggers alert
			if (!string.IsNullOrEmpty(state.Fault) && state.Fault != "Норма")
			{
				// Fault is checked first, but both alert cases return the same ALARM pair, so
				// callers cannot tell a fault from a low battery by event type; the settings carry
				// the detail. Any non-empty fault text other than the normal literal counts as a
				// fault.
				return (StreletzEvents.ALARM, true);
			}

			// Check for low battery voltage (orange/red color indicates warning threshold)
			if (state.OPcolor == "orangeredColor")
			{
				return (StreletzEvents.ALARM, true);
			}

			// Normal operation - regular sensor update message
			return (StreletzEvents.SYS_INFO, false);
		}

		/// <summary>
		/// Classifies Streletz event for proper IXRAREN forwarding with priority handling
		/// </summary>
		private EventClassification ClassifyEvent(EventInfo eventInfo)
		{
			// Check for critical EventType first
			switch (eventInfo.EventType)
			{
				// The order of checks decides the result: types 10, 8 and 14 win over any
				// description text, the fire keyword comes next, and type 0 returns before the
				// access, communication and fault keyword checks. For example, a type 0 event with
				// an access keyword becomes SystemArmed, or SystemDisarmed if restored.
				case 10: // ESPanicEvent
					return eventInfo.IsEventRestored
						? EventClassification.PanicAlarmRestored
						: EventClassification.PanicAlarm;

				case 8: // ESAlarmEvent
					return eventInfo.IsEventRestored
						? EventClassification.SecurityAlarmRestored
						: EventClassification.SecurityAlarm;

				case 14: // ESTechEvent
					return eventInfo.IsEventRestored
						? EventClassification.TechnologicalAlarmRestored
						: EventClassification.TechnologicalAlarm;
			}

			// Check for fire alarm in description
			if (eventInfo.EventDescription.ToLower().Contains("пожар") && !eventInfo.IsEventRestored)
				return EventClassification.FireAlarm;

			// The description checks call ToLower without a null guard, so a null EventDescription
			// on a type other than 8, 10 or 14 throws here; the caller's per-event catch then logs
			// the error and skips the event.
			if (eventInfo.EventDescription.ToLower().Contains("пожар") && eventInfo.IsEventRestored)
				return EventClassification.FireAlarmRestored;
			
			// Check for system state changes (arm/disarm)
			switch (eventInfo.EventType)
			{
				case 0: // Unknown - could be state change
					if (!eventInfo.IsEventRestored)
						return EventClassification.SystemArmed;
					else
						return EventClassification.SystemDisarmed;
			}

			// Check event description for additional classification
			if (eventInfo.EventDescription.ToLower().Contains("доступ") ||
				eventInfo.EventDescription.ToLower().Contains("access"))
				return EventClassification.AccessControl;

			if (eventInfo.EventDescription.ToLower().Contains("связь") ||
				eventInfo.EventDescription.ToLower().Contains("connection"))
				return EventClassification.Communication;

			if (eventInfo.EventDescription.ToLower().Contains("неисправность") ||
				eventInfo.EventDescription.ToLower().Contains("fault"))
				return EventClassification.DeviceFault;

			// Default to system information
			return EventClassification.SystemInformation;
		}

		/// <summary>
		/// Maps Streletz event classification to appropriate IXRAREN event type
		/// </summary>
		private string GetIxrarenEventName(EventClassification classification, EventInfo eventInfo)
		{
			// Several classes collapse into one name: the four alarm classes become ALARM, and the
			// four restored classes plus SystemDisarmed become NORM. Anything unmatched, including
			// SystemInformation, becomes SYS_INFO.
			return classification switch
			{
				// Critical security events
				EventClassification.PanicAlarm => StreletzEvents.ALARM,
				EventClassification.SecurityAlarm => StreletzEvents.ALARM,
				EventClassification.FireAlarm => StreletzEvents.ALARM,
				EventClassification.TechnologicalAlarm => StreletzEvents.ALARM,

				// Restored events
				EventClassification.PanicAlarmRestored => StreletzEvents.NORM,
				EventClassification.SecurityAlarmRestored => StreletzEvents.NORM,
				EventClassification.FireAlarmRestored => StreletzEvents.NORM,
				EventClassification.TechnologicalAlarmRestored => StreletzEvents.NORM,

				// System operations
				EventClassification.SystemArmed => StreletzEvents.ACTIVATE,
				EventClassification.SystemDisarmed => StreletzEvents.NORM,

				// Other events
				EventClassification.AccessControl => StreletzEvents.ACCESS_IN,
				EventClassification.Communication => StreletzEvents.CONNECTED,
				EventClassification.DeviceFault => StreletzEvents.ERROR,

				// Default
				_ => StreletzEvents.SYS_INFO
			};
		}

		/// <summary>
		/// Creates enriched event description with all relevant information
		/// </summary>
		private string CreateEnrichedEventDescription(EventInfo eventInfo)
		{
			// For example, description "X", device "D", partition "P", a set UserGuid with
			// UserNumber 3, SensorNumber 0, restored, type 8 gives "X | Device: D | Zone: P |
			// User: 3 | [RESTORED]". The device is left out when its text already appears inside
			// the description.
			var description = new StringBuilder();

			// Start with main event description from Streletz
			description.Append(eventInfo.EventDescription);

			// Add device information
			if (!string.IsNullOrEmpty(eventInfo.DeviceDescription) &&
				!eventInfo.EventDescription.Contains(eventInfo.DeviceDescription))
			{
				description.Append($" | Device: {eventInfo.DeviceDescription}");
			}

			// Add partition/zone information
			if (!string.IsNullOrEmpty(eventInfo.PartitionDescription))
			{
				description.Append($" | Zone: {eventInfo.PartitionDescription}");
			}

			// Add segment information
			if (!string.IsNullOrEmpty(eventInfo.SegmentDescription))
			{
				description.Append($" | Segment: {eventInfo.SegmentDescription}");
			}

			// Add user information if available
			if (eventInfo.UserGuid != Guid.Empty && eventInfo.UserNumber > 0)
			{
				// The user number is added only when both a user GUID and a positive number are
				// present.
				description.Append($" | User: {eventInfo.UserNumber}");
			}

			// Add sensor number if this is a sensor event
			if (eventInfo.SensorNumber > 0)
			{
				description.Append($" | Sensor: {eventInfo.SensorNumber}");
			}

			// Add restoration status
			if (eventInfo.IsEventRestored)
			{
				// The restored tag is limited to the three types that ClassifyEvent checks first,
				// so a restored type 0 event or a restored fire event matched by its description
				// gets no tag.
				if (eventInfo.EventType == 8 || eventInfo.EventType == 10 || eventInfo.EventType == 14)
				{
					description.Append(" | [RESTORED]");
				}
			}

			return description.ToString();
		}
	}
