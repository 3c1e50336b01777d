/*
 * Connects the platform to a Hikvision access-control controller through the Driver base class. It
 * reads the controller's unit tree into the platform, runs commands on units and uploads unit
 * settings back. It also streams device states and events onto the data bus. The constructor
 * initialises the SDK and Dispose cleans it up. PostInitialize must run before the others: it sets
 * initial states, migrates the repository, connects the API with retries, and then runs the state
 * and event loops side by side until cancelled. Download, action and upload paths get their APIs
 * from root.DeviceLogic and throw CoreException when it or the returned API is null.
 */
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.extensions;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.dto;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using System.Runtime.CompilerServices;

namespace dralaria.driver.hikvision.acs.module.services;

internal class HikvisionACSDriver : Driver<IHikvisionApi>
{
	/// <summary>
	/// Used only in PostInitialize to resolve a new IHikvisionApi on each start or restart; that
	/// instance is disposed when PostInitialize returns.
	/// </summary>
	private readonly IServiceProvider _serviceProvider;
	private readonly IHikvisionRepository _repository;

	/// <summary>
	/// Fixed identity values that override the base driver's abstract properties.
	/// </summary>
	public override string Brand => "Hikvision";
	public override string Model => "Controllers";
	public override string Version => "1.0.0";
	public override string AsmName => "dralaria.driver.hikvision.acs";
	public override string ServiceOwner => "AX_HIKVISION_ACS_ROOT";


	public HikvisionACSDriver(IServiceProvider serviceProvider,
		ILogger<HikvisionACSDriver> logger,
		IMediator mediator,
		IStringLocalizer<HikvisionACSDriver> stringLocalizer,
		IOptions<HikAcsOptions> options,
		IHikvisionRepository repository) : base(logger, mediator, stringLocalizer)
	{
		// A -1 result is only logged, and construction continues either way.
		if (HikSDK.NET_DVR_Init() == -1)
		{
			Logger.LogError(DriverConsts.LogId, "[{0}] Failed to initialize SDK", nameof(HikvisionACSDriver));
		}

		_serviceProvider = serviceProvider;
		_repository = repository;
	}


	/// <summary>
	/// Yields (parent Uid, unit) pairs: the root first with an empty parent, then each non-door
	/// unit as it is built, and the doors last.
	/// </summary>
	protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
		RootNode<IHikvisionApi> root,
		IUnit unit,
		[EnumeratorCancellation] CancellationToken token)
	{
		var configApi = root.DeviceLogic?.GetConfigurationsApi() ?? throw new CoreException("Service is not initialized", CoreError.InvalidOperation);
		ApiResult<ControllerInfo> infoResult = configApi.GetControllerInfo(token);
		if (!infoResult.IsSuccess)
		{
			Logger.LogError(DriverConsts.LogId, "[{0}] Failed to get DeviceInfo", nameof(HikvisionACSDriver));
			throw new CoreException("Failed to get DeviceInfo", CoreError.InternalDataBusError);
		}

		// These are stored on the root before it is yielded, so the root is emitted already
		// carrying them; Data is assumed non-null once IsSuccess is true.
		root.Settings.Set("param_sdk_version", infoResult.Data!.SdkVersion);
		root.Settings.Set("param_device_model", infoResult.Data!.Name);
		yield return (string.Empty, root);

		// Doors are held back because anti-passback routes refer to readers under every door, so
		// all readers must exist and be filled in before any door is emitted.
		var doors = new List<IUnit>();
		foreach (ApiResult<ApiUnit> result in configApi.DownloadConfiguration(token))
		{
			if (!result.IsSuccess)
			{
				Logger.LogWarning(DriverConsts.LogId, "[{0}] Failed to get unit configuration", nameof(HikvisionACSDriver));
				// One failed unit aborts the whole download, and units already yielded stay
				// yielded.
				throw new CoreException("Failed to get unit configuration", CoreError.InternalDataBusError);
			}

			// Builds the whole subtree, so a door arrives with its reader children attached.
			IUnit unitConfig = await constructUnit(root, result.Data!);
			if (unitConfig.InternalType == IDoorUnit.UnitType)
			{
				doors.Add(unitConfig);
				continue;
			}

			yield return (root.Uid, unitConfig);
		}

		if (root.DeviceLogic.DeviceAbilities.AntisneakSupported)
		{
			// Every direct child of every door is treated as a reader here, with no type check.
			IUnit[] readers = doors.SelectMany(d => d.GetChildren()).ToArray();
			setAPBSettings(readers, configApi, token);
		}

		foreach (IUnit unitConfig in doors)
		{
			yield return (root.Uid, unitConfig);
		}
	}

	/// <summary>
	/// Depth-first: creates the unit under its parent's Uid, recurses into each API child with the
	/// new unit as parent, and attaches each result.
	/// </summary>
	private async Task<IUnit> constructUnit(IUnit parent, ApiUnit apiUnit)
	{
		IUnit ixrarenUnit = await ConstructUnit(parent.Uid, apiUnit.Type, apiUnit.Name, apiUnit.Properties.ToDictionary(),
			parent);
		foreach (ApiUnit child in apiUnit.Children)
		{
			IUnit childUnit = await constructUnit(ixrarenUnit, child);
			ixrarenUnit.AddChild(childUnit);
		}

		return ixrarenUnit;
	}

	/// <summary>
	/// Reads each reader's anti-passback config by its number. For example, if reader 1 lists
	/// follow-up readers [2, 3] and readers 1 to 4 exist, reader 1's route becomes the Uids of
	/// readers 2 and 3. Follow-up numbers that match no reader are dropped, and a failed read
	/// leaves that reader's settings unchanged.
	/// </summary>
	private void setAPBSettings(IReadOnlyCollection<IUnit> readers, IConfigurationApi api, CancellationToken token)
	{
		foreach (IUnit reader in readers)
		{
			ApiResult<CardReaderAntiSneakCfg> getAPBCfg = api.GetAPBConfig(reader.GetNumber(), token);
			if (getAPBCfg.IsSuccess)
			{
				// Null data or Enable not true gives Disabled, and in that case no route is
				// written.
				var mode = getAPBCfg.Data?.Enable == true ? APBMode.Local : APBMode.Disabled;
				reader.Settings.Set("param_apb_mode", (int)mode);

				if (mode == APBMode.Local)
				{
					string[] readerAPBRoute = readers.Where(r => getAPBCfg.Data!.FollowUpCardReader.Contains(r.GetNumber()))
						.Select(r => r.Uid)
						.ToArray();
					reader.Settings.Set("param_apb_route", readerAPBRoute);
				}
			}
			else
			{
				Logger.LogWarning(DriverConsts.LogId, "[{0}] Failed to get reader APB configuration. {uid}", nameof(HikvisionACSDriver), reader.Uid);
			}
		}
	}

	protected override async Task<IMessage> PerformAction(RootNode<IHikvisionApi> root, IUnit unit, IAction action,
		CancellationToken token)
	{
		var commandApi = root.DeviceLogic?.GetCommandApi() ?? throw new CoreException("Service is not initialized", CoreError.InvalidOperation);
		// A unit without a NUMBER setting passes -1 to the device command unchanged.
		int unitNumber = unit.Settings.Get<int>(DriverParams.NUMBER, -1);
		
		// The open, close and remain variants call the reader API for READER units and the door
		// API otherwise; an unknown action id throws before any device call, and SET_TIME sends
		// the host's local time.
		CommandResult result = action.Id switch
		{
			DriverReacts.GET_TIME => commandApi.GetTime(token),
			DriverReacts.SET_TIME => commandApi.SetTime(DateTime.Now, token),
			DriverReacts.GUARD => commandApi.InputArm(unitNumber, token),
			DriverReacts.UNGUARD => commandApi.InputDisarm(unitNumber, token),
			DriverReacts.ON => commandApi.OutputOn(unitNumber, token),
			DriverReacts.OFF => commandApi.OutputOff(unitNumber, token),
			DriverReacts.OPEN => unit.InternalType == DriverTypes.READER ?
				commandApi.ReaderDoorOpen(unitNumber, token) :
				commandApi.DoorOpen(unitNumber, token),
			DriverReacts.CLOSE => unit.InternalType == DriverTypes.READER ?
				commandApi.ReaderDoorClose(unitNumber, token) :
				commandApi.DoorClose(unitNumber, token),
			DriverReacts.REMAIN_OPEN => unit.InternalType == DriverTypes.READER ?
				commandApi.ReaderDoorRemainOpen(unitNumber, token) :
				commandApi.DoorRemainOpen(unitNumber, token),
			DriverReacts.REMAIN_CLOSE => unit.InternalType == DriverTypes.READER ?
				commandApi.ReaderDoorRemainClose(unitNumber, token) :
				commandApi.DoorRemainClose(unitNumber, token),
			_ => throw new CoreException("Invalid command", CoreError.InvalidArgument),
		};

		string actionName = Localizer.GetReactLocalization(action.Id);
		// On success, a non-empty device description becomes the info text, otherwise a localized
		// "executed" text with the action name is used; on failure the description is ignored.
		return result.IsSuccess ?
			string.IsNullOrEmpty(result.Description) ?
				EventExtension.CreateSysInfoEvent(unit, Localizer, Localizer["command_executed_frm", actionName]) :
				EventExtension.CreateSysInfoEvent(unit, Localizer, result.Description) :
			EventExtension.CreateErrorEvent(unit, Localizer, Localizer["command_failed_frm", actionName]);
	}


	protected override async ValueTask PostInitialize(RootNode<IHikvisionApi> root, CancellationToken token)
	{
		try
		{
			// Initial states are published before connecting, so units show a defined state during
			// retries.
			await root.SetInitStates(root.DataBus, Localizer, token);
			await _repository.Migrate(token);

			using IHikvisionApi api = _serviceProvider.GetRequiredService<IHikvisionApi>();
			// The api is a using declaration, so it is disposed only after the state and event
			// loops finish.
			await root.SetupApi(api);
			ConnectionSettings connectionSettings = root.GetConnectionSettings();

			// Only the first failed attempt is written to the bus; later retries stay silent.
			bool firsError = true;
			while (true)
			{
				ApiResult connectionResult = await api.Init(connectionSettings, token);
				if (connectionResult.IsSuccess)
				{
					break;
				}

				if (firsError)
				{
					string? errorMessage = string.IsNullOrEmpty(connectionResult.Error)
						? Localizer["failed_to_connect_to_controller"]
						: string.Join(". ", Localizer["failed_to_connect_to_controller"], connectionResult.Error);
					IEvent event1 = EventExtension.CreateErrorEvent(root, Localizer, errorMessage);
					await root.DataBus.Write(event1, token);
					firsError = false;
				}

				// A password error ends PostInitialize without retrying or starting the loops; any
				// other error retries every 5 seconds until it succeeds or is cancelled.
				if (connectionResult.Error == "NET_DVR_PASSWORD_ERROR")
				{
					return;
				}

				await Task.Delay(5000, token);
			}

			// Both loops only exit on cancellation or a thrown error, so WhenAll normally
			// completes only on shutdown or restart.
			Task stateTask = processStates(root, token);
			Task eventTask = processEvents(root, token);
			await Task.WhenAll(stateTask, eventTask);
		}
		catch (OperationCanceledException) { /* ignore */ }
		catch (Exception ex)
		{
			Logger.LogError(DriverConsts.LogId, ex, "[{0}] {1}", nameof(HikvisionACSDriver), nameof(PostInitialize));
		}
	}

	/// <summary>
	/// Re-fetches the event API each pass; when the stream ends or throws, it waits 2 seconds and
	/// subscribes again. The null check throws outside the try, which ends the loop and surfaces
	/// through WhenAll.
	/// </summary>
	private async Task processStates(RootNode<IHikvisionApi> root, CancellationToken token)
	{
		while (true)
		{
			var eventApi = root.DeviceLogic?.GetEventApi(root.GetCardConverter()) ?? throw new CoreException("Service is not initialized", CoreError.InvalidOperation);
			try
			{
				await foreach (ApiState state in eventApi.GetStates(token))
				{
					// ROOT states go to the root; others go to the first node with the same type
					// and NUMBER setting.
					IUnit? unit = state.InternalType == DriverTypes.ROOT ?
						root :
						root.GetNode(u => u.InternalType == state.InternalType && u.Settings.Get<int>(DriverParams.NUMBER, -1) == state.UnitNumber);

					if (unit == null)
					{
						Logger.LogWarning(DriverConsts.LogId, "[{0}] Unit not found during state processing. Type: {type}. Number: {number}", nameof(HikvisionACSDriver), state.InternalType, state.UnitNumber);
						continue;
					}

					await unit.SetState(root.DataBus, state.Id, Localizer, token, state.IsActive);
					// After LINK_LOST, each unit from root.GetChildren() is reset to its initial
					// states.
					if (state.Id == DriverStates.LINK_LOST)
					{
						foreach (IUnit child in root.GetChildren())
						{
							await child.SetInitStates(root.DataBus, Localizer, token);
						}
					}
				}
			}
			catch (OperationCanceledException) { break; }
			catch (Exception ex)
			{
				Logger.LogError(DriverConsts.LogId, ex, "[{0}] An error occurred during states processing", nameof(HikvisionACSDriver));
			}

			// Cancellation during this delay throws outside the try and is caught in
			// PostInitialize.
			await Task.Delay(2000, token);
		}
	}

	/// <summary>
	/// Same resubscribe loop as processStates, but for events.
	/// </summary>
	private async Task processEvents(RootNode<IHikvisionApi> root, CancellationToken token)
	{
		while (true)
		{
			var eventApi = root.DeviceLogic?.GetEventApi(root.GetCardConverter()) ?? throw new CoreException("Service is not initialized", CoreError.InvalidOperation);
			try
			{
				await foreach (ApiEvent apiEvent in eventApi.GetEvents(token))
				{
					IUnit? unit = apiEvent.InternalType == DriverTypes.ROOT ?
						root :
						root.GetNode(u => u.InternalType == apiEvent.InternalType && u.GetNumber() == apiEvent.UnitNumber);

					if (unit == null)
					{
						Logger.LogWarning(DriverConsts.LogId, "[{0}] Unit not found during event processing. Type: {type}. Number: {number}", nameof(HikvisionACSDriver), apiEvent.InternalType, apiEvent.UnitNumber);
						continue;
					}

					// Access events are reported on the door, not on the reader. The door number
					// is ceil(reader / ReadersPerDoor): with 2 readers per door, readers 3 and 4
					// both give door 2. The reader's INVERT_DIRECTION setting swaps in and out.
					if (apiEvent.Id is DriverEvents.ACCESS_IN or DriverEvents.ACCESS_OUT1)
					{
						int doorNumber = (int)Math.Ceiling((double)apiEvent.UnitNumber / root.DeviceLogic.DeviceAbilities.ReadersPerDoor);
						IUnit? apiDoor = root.GetNode(u => u is IDoorUnit pu && pu.Number == doorNumber);
						if (apiDoor == null)
						{
							Logger.LogWarning(DriverConsts.LogId, "[{0}] Door not found during event processing. Number: {number}", nameof(HikvisionACSDriver), apiEvent.UnitNumber);
							continue;
						}

						bool isInverted = unit.Settings.Get(DriverParams.INVERT_DIRECTION, false);
						string id = apiEvent.Id switch
						{
							DriverEvents.ACCESS_IN when isInverted => DriverEvents.ACCESS_OUT1,
							DriverEvents.ACCESS_OUT1 when isInverted => DriverEvents.ACCESS_IN,
							_ => apiEvent.Id,
						};

						IEvent convertedEvent = apiDoor.CreateLocalizedEvent(id, Localizer, apiEvent.Description, apiEvent.Timestamp, apiEvent.Settings);
						// CancellationToken.None keeps cancellation of the loop from aborting a
						// write already begun.
						await root.DataBus.Write(convertedEvent, CancellationToken.None);
						continue;
					}

					IEvent ixrarenEvent = unit.CreateLocalizedEvent(apiEvent.Id, Localizer, apiEvent.Description, apiEvent.Timestamp, apiEvent.Settings);
					await root.DataBus.Write(ixrarenEvent, CancellationToken.None);
				}
			}
			catch (OperationCanceledException) { break; }
			catch (Exception ex)
			{
				Logger.LogError(DriverConsts.LogId, ex, "[{0}] An error occurred during event processing", nameof(HikvisionACSDriver));
			}

			await Task.Delay(2000, token);
		}
	}


	protected override async IAsyncEnumerable<ConfigProgress> UploadConfiguration(
		RootNode<IHikvisionApi> root,
		IUnit unit,
		[EnumeratorCancellation] CancellationToken token)
	{
		IConfigurationApi configApi = root.DeviceLogic?.GetConfigurationsApi() ?? throw new CoreException("Service is not initialized", CoreError.InvalidOperation);
		// The root, the input, output and case container units and the case sensors have no
		// controller settings, so they are excluded from upload.
		var nodesToExcept = new[] { DriverTypes.ROOT, "AX_HIKVISION_ACS_OUTPUTS", "AX_HIKVISION_ACS_INPUTS", "AX_HIKVISION_ACS_CASES", "AX_HIKVISION_ACS_CASE" };
		IUnit[] units = unit.GetNodes(n => !nodesToExcept.Contains(n.InternalType)).ToArray();
		// Each unit adds an equal share: 4 units give 25, 50, 75, 100. The last step is forced to
		// 100, so with 3 units the steps are 33.3, 66.7 and 100 instead of a rounded sum.
		float percent = 100f / units.Count();
		float progress = 0;
		int i = 0;
		while (i < units.Length)
		{
			// on the last step set 100%
			progress = i == units.Length - 1 ? 100 : progress + percent;

			IUnit child = units[i];
			int unitNumber = child.Settings.Get(DriverParams.NUMBER, -1);
			// An unmatched unit type throws and stops the upload, with earlier units already sent.
			ApiResult result = child.InternalType switch
			{
				IDoorUnit.UnitType => configApi.UploadDoorConfiguration(unitNumber, child.Settings, token),
				DriverTypes.READER => configApi.UploadReaderConfiguration(unitNumber, child.Settings, child.GetAPBReaderNumbers(root), token),
				"AX_HIKVISION_ACS_INPUT" => configApi.UploadInputConfiguration(unitNumber, child.Settings, token),
				"AX_HIKVISION_ACS_OUTPUT" => configApi.UploadOutputConfiguration(unitNumber, child.Settings, token),
				_ => throw new CoreException("Invalid unit type", CoreError.InvalidArgument),
			};

			// A failed unit does not stop the upload; it raises an error event on that unit and
			// its error also travels in the progress item.
			if (!result.IsSuccess)
			{
				string? errorMessage = string.IsNullOrEmpty(result.Error)
					? Localizer["failed_to_upload_configuration"]
					: string.Join(". ", Localizer["failed_to_upload_configuration"], result.Error);
				IEvent event1 = EventExtension.CreateErrorEvent(child, Localizer, errorMessage);
				await root.DataBus.Write(event1, token);
			}

			yield return new ConfigProgress(progress, child.Name, result.Error);
			++i;
		}
	}

	protected override Task UpdateSettings(
		RootNode<IHikvisionApi> root,
		IUnit node,
		ISettings settings,
		IDictionary<string, (object? oldVal, object? newVal)> changes,
		CancellationToken token)
	{
		// Only root changes restart the connection: the root's task is cancelled and
		// PostInitialize runs again with the root's token. The returned completed task does not
		// wait for it. Changes to other nodes are not acted on here.
		if (node is RootNode<IHikvisionApi> rootNode)
		{
			root.CancelTask();
			PostInitialize(rootNode, rootNode.TokenSource.Token);
		}

		return Task.CompletedTask;
	}

	protected override void Dispose(bool disposing)
	{
		// Cleanup pairs with the constructor's NET_DVR_Init and runs after base disposal.
		base.Dispose(disposing);
		HikSDK.NET_DVR_Cleanup();
	}
}
