/*
 * Connects to an LPA server through an injected ILpaApi. It logs in with a bounded retry loop and
 * turns the server's objects, stream messages and alarms into unit states and events on the root's
 * data bus. It also uploads audio files from a configured folder, rebuilds the unit tree from the
 * server configuration, and hands actions to handlers chosen by object type. PostInitialize passes
 * the API to the root through SetupApi; the other methods read root.DeviceLogic and throw
 * CoreException when it is null. GetElement depends on api.UploadedFiles, which is refreshed after
 * login and after each upload run.
 */
using dralaria.lib.driver.abstraction;
using dralaria.driver.lpa.module.api;
using dralaria.driver.lpa.module.consts;
using dralaria.driver.lpa.module.exceptions;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.handlers;
using dralaria.driver.lpa.module.helpers;
using dralaria.driver.lpa.module.models;
using dralaria.primitives;
using dralaria.primitives.dto;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using IxrarenUnit = dralaria.driver.lpa.module.models.BaseLpaObject;

namespace dralaria.driver.lpa.module.services;

public class LpaDriver : Driver<ILpaApi>
{
	private readonly IServiceProvider _provider;
	/// <summary>
	/// Counts consecutive failed connection attempts, because the counter is reset to zero after
	/// each successful login and API-ready wait.
	/// </summary>
	private const int MAX_LOGIN_ATTEMPTS_NUMBER = 3;

	public override string Brand { get => "LUIS"; }

	public override string Model { get => "LPA"; }

	public override string Version { get => "1.0.0"; }

	public override string AsmName { get => "dralaria.driver.lpa"; }

	public override string ServiceOwner { get => "AX_LPA"; }

	public LpaDriver(
		ILogger<LpaDriver> logger,
		IMediator mediator,
		IStringLocalizer<LpaDriver> stringLocalizer,
		IServiceProvider provider
	) : base(logger, mediator, stringLocalizer)
	{
		_provider = provider;
	}

	protected override async IAsyncEnumerable<ConfigProgress> UploadConfiguration(
		RootNode<ILpaApi> root,
		IUnit unit,
		[EnumeratorCancellation] CancellationToken token
	)
	{
		// Reads the folder from the root's settings, with an empty string as the default.
		var path = root.Settings.Get("param_path_to_files", string.Empty);

		var api = root.DeviceLogic ?? throw new CoreException("Services aren't initialized");

		// A blank path writes an event, yields a single progress of 100 with the error text, and
		// ends without touching the server.
		if (string.IsNullOrWhiteSpace(path))
		{
			Logger.LogWarning(LpaConsts.LogId, "Path to file cannot be null or empty");
			await root.DataBus.Write(
				root.CreateEmptyPathEvent(Localizer),
				token
			);
			yield return new ConfigProgress(100, string.Empty, "Path to file cannot be null or empty");
			yield break;
		}

		if (Directory.Exists(path))
		{
			// Server media files are cleared only when the local folder exists, so a missing
			// folder leaves the server's files as they were.
			await api.ClearDirectoryWithMediaFiles(token);
			var files = Directory.GetFiles(path);

			for (int i = 0; i < files.Length; i++)
			{
				var filename = Path.GetFileName(files[i]);
				// Progress is the share of files handled so far, 1-based. For example, with 4
				// files the first gives 25 and the last gives 100, before the MathHelper.Map
				// rescale and rounding to two decimals.
				var progress = Math.Clamp(((float)i + 1) / files.Length * 100, 0, 100);
				progress = MathHelper.Map(0, 100, 10, 100, progress);
				progress = (float)Math.Round(progress, 2);

				var result = await api.UploadAudioFile(files[i], token);

				// A failed upload still yields progress, with error text, and the loop goes on, so
				// one bad file does not stop the others.
				if (result.IsSuccess)
				{
					Logger.LogInformation(LpaConsts.LogId, $"Upload file {filename} to server");
					yield return new ConfigProgress(progress, result.FileName, string.Empty);
					continue;
				}
				else
				{
					Logger.LogWarning(LpaConsts.LogId, $"Error upload file {filename} to server");
					yield return new ConfigProgress(progress, result.FileName, $"Error upload file {filename} to server");
					continue;
				}
			}

			// Refreshes the cached list after the loop; GetElement builds play-media reactions
			// from this list.
			api.UploadedFiles = await api.GetUploadedAudioFiles(token);
		}
		else
		{
			Logger.LogWarning(LpaConsts.LogId, "Don't exists path to files");
			await root.DataBus.Write(
				root.CreateDontExistPathEvent(Localizer),
				token
			);
			yield return new ConfigProgress(100, string.Empty, "Don't exists path to files");
			yield break;
		}
	}

	protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
		RootNode<ILpaApi> root,
		IUnit unit,
		[EnumeratorCancellation] CancellationToken token
	)
	{
		var api = root.DeviceLogic ?? throw new CoreException("Services aren't initialized");

		// Downloading requires a live connection, which PostInitialize sets once the API is ready.
		if (!api.IsConnected)
		{
			throw new Exception(Localizer["simple_text_not_connected"]);
		}

		// The root is yielded first with an empty parent, ahead of every server object.
		yield return new(string.Empty, root);

		await foreach (var lpaObject in api.GetConfiguration(token))
		{
			var uid = string.Empty;

			// The server object attaches directly to the root.
			if (lpaObject.InternalType == "AX_LPA_SERVER")
			{
				uid = root.Uid;
			}
			else
			{
				// Other objects look for the unit whose param_lpa_object_id setting matches their
				// parent id, skipping units whose type equals ServiceOwner. If nothing matches,
				// uid stays empty and the unit is yielded with an empty parent.
				var parentUnit = root.GetNode(u => u.InternalType != ServiceOwner && u.Settings.Get<string>("param_lpa_object_id") == lpaObject.ParentObjectId);

				if (parentUnit != default)
				{
					uid = parentUnit.Uid;
				}
			}

			var internalType = lpaObject.InternalType;
			var name = lpaObject.Name;

			var newUnit = await ConstructUnit(uid, internalType, name, lpaObject.ToSettingsDictionary(), root);

			yield return new(uid, newUnit);
		}
	}

	protected override async Task<IMessage> PerformAction(
		RootNode<ILpaApi> root,
		IUnit unit,
		IAction action,
		CancellationToken token
	)
	{
		try
		{
			var api = root.DeviceLogic ?? throw new CoreException("Services aren't initialized");

			// Builds a typed object from the unit, and the switch picks a handler by its runtime
			// type. Any other type raises ActionNotImplemented, which the catch below turns into a
			// localized message.
			var loNode = IxrarenUnit.CreateFromUnit(unit, api.IsConnected);

			var actionResult = loNode switch
			{
				LpaTerminal t => await new LpaTerminalActionHander(root, t, unit, Localizer).Handle(action, token),
				LpaZone z => await new LpaZoneActionHandler(root, z, unit, Localizer).Handle(action, token),
				LpaServer s => await new LpaServerActionHandler(root, s, unit, Localizer).Handle(action, token),
				LpaPanel p => await new LpaPanelActionHandler(root, p, unit, Localizer).Handle(action, token),
				_ => throw new ActionNotImplemented(action.Id, unit.InternalType)
			};

			// States are written to the bus before the message is returned to the caller.
			if (actionResult.States is not null)
			{
				await root.DataBus.Write(actionResult.States, token);
			}

			if (actionResult.Message is not null)
			{
				return actionResult.Message;
			}
			else
			{
				// This exception is caught by the general catch below and reported as a generic
				// action failure.
				throw new InvalidOperationException("ActionResult.Message cannot be null");
			}
		}
		catch (NotValidSettingsException ex)
		{
			// Known exceptions are logged as warnings and replaced with localized messages, so
			// callers see only localized text.
			Logger.LogWarning(LpaConsts.LogId, ex.Message);
			throw new Exception(Localizer["exception_not_valid_settings"]);
		}
		catch (AttemptPlayEmptyMessageException ex)
		{
			Logger.LogWarning(LpaConsts.LogId, ex.Message);
			throw new Exception(Localizer["exception_attemp_play_empty_message"]);
		}
		catch (AudioFileEmptyNameException ex)
		{
			Logger.LogWarning(LpaConsts.LogId, ex.Message);
			throw new Exception(Localizer["exception_audio_file_empty_name"]);
		}
		catch (ActionNotImplemented ex)
		{
			Logger.LogWarning(LpaConsts.LogId, ex.Message);
			throw new Exception(Localizer["exception_action_not_implemented"]);
		}
		catch (Exception ex)
		{
			// Unknown failures are logged at trace level only. The message names the action
			// through the localized form of its lower-cased id.
			Logger.LogTrace(LpaConsts.LogId, ex, ex.Message);
			throw new Exception($"{Localizer["exception_action"]}: \"{Localizer[action.Id.ToLower()]}\"");
		}
	}

	protected override async ValueTask PostInitialize(RootNode<ILpaApi> root, CancellationToken token)
	{
		var currentLoginAttemptNumber = 0;

		var api = _provider.GetService<ILpaApi>() ?? throw new CoreException("Services aren't initialized");
		await root.SetupApi(api);

		var address = root.Settings.Get<string>("param_server_address", "127.0.0.1");
		var port = root.Settings.Get<string>("param_server_port", "5060");
		var username = root.Settings.Get<string>("param_username", string.Empty);
		// The "password" key is preferred; when it is blank, a non-empty "param_password" value is
		// used instead.
		var password = root.Settings.Get<string>("password", string.Empty);

		if (string.IsNullOrWhiteSpace(password))
		{
			var oldPassword = root.Settings.Get<string>("param_password", "");

			if (!string.IsNullOrEmpty(oldPassword))
			{
				password = oldPassword;
			}
		}

		var connection = new ConnectionSettings(address, port, username, password);

		// Ends on cancellation or after three consecutive exceptions. A login that returns false
		// breaks at once, with no retry.
		while (!token.IsCancellationRequested && currentLoginAttemptNumber < MAX_LOGIN_ATTEMPTS_NUMBER)
		{
			try
			{
				if (await api.LoginAsync(connection, token))
				{
					await root.DataBus.Write(root.CreateSuccessfullyLoggedEvent(Localizer), token);

					Logger.LogInformation(LpaConsts.LogId, $"Successfully logged. Endpoint = [{connection.ServerAddress}:{connection.ServerPort}]");
				}
				else
				{
					await root.DataBus.Write(root.CreateUnsuccessfullyLoggedEvent(Localizer), token);

					Logger.LogError(LpaConsts.LogId, $"Failed to logged. Endpoint = [{connection.ServerAddress}:{connection.ServerPort}]");

					break;
				}

				// Caches the server's uploaded files for GetElement before waiting for the API to
				// become ready.
				api.UploadedFiles = await api.GetUploadedAudioFiles(token);

				await root.DataBus.Write(root.CreateWaitingApiEvent(Localizer), token);
				Logger.LogInformation(LpaConsts.LogId, $"Waiting for the API to be ready");
				await api.EnsureApiReady(token);
				await root.DataBus.Write(root.CreateApiIsReadyEvent(Localizer), token);
				Logger.LogInformation(LpaConsts.LogId, $"The API is ready");

				// A successful connection clears the attempt counter, so later disconnects again
				// get three tries.
				currentLoginAttemptNumber = 0;
				api.IsConnected = true;

				// Read configuration after successfully logged

				await foreach (var lpaObject in api.GetConfiguration(token))
				{
					// Publishes a state for every object in the initial configuration before the
					// node is marked connected.
					var state = root.SetStates(lpaObject, Localizer);

					await root.DataBus.Write(state, token);
				}

				// Send node state - connected

				var stateMessage = root.SetState(LpaStates.CONNECTED, Localizer);

				await root.DataBus.Write(stateMessage, token);

				// Start monitoring connection state

				await api.StartMonitoringConnectionState(connection, token);

				Logger.LogInformation(LpaConsts.LogId, $"Started monitoring the connection status");

				// Start reading messages

				await api.StartLpaServerStream(root, token);

				Logger.LogInformation(LpaConsts.LogId, $"Started server stream");

				// Runs until the stream ends or throws. If it ends normally, the try block
				// completes and the while loop logs in again.
				await foreach (var message in api.ReadLpaServerStream(token))
				{
					switch (message)
					{
						case BaseLpaObject lpaObject:
							{
								var state = root.SetStates(lpaObject, Localizer);
								await root.DataBus.Write(state, token);
								break;
							}
						// An exception delivered through the stream is rethrown so the general
						// catch treats it as a disconnect.
						case Exception exception:
							{
								throw exception;
							}
						case LpaAlarm alarm:
							{
								// An alarm whose initiator has no unit throws
								// UnitNotFoundException, which ends PostInitialize without a
								// retry.
								var unit = root.GetUnitByLpaObjectId(alarm.InitiatorLpaObjectId);

								if (unit is null)
								{
									throw new UnitNotFoundException(alarm.InitiatorLpaObjectId);
								}

								var statusStr = alarm.GetState();
								var state = unit.SetState(statusStr, Localizer);

								var alarmEvent = unit.CreateAlarmEvent(Localizer, alarm);

								// The unit's state is written before the alarm event.
								await root.DataBus.Write(state, token);
								await root.DataBus.Write(alarmEvent, token);

								break;
							}
						default:
							{
								break;
							}
					}
				}
			}
			catch (UnitNotFoundException ex)
			{
				Logger.LogWarning(LpaConsts.LogId, ex.Message);
				// Leaves the retry loop entirely rather than counting as a failed attempt.
				break;
			}
			catch (Exception ex)
			{
				// Marks the API disconnected and stops monitoring and the stream before the next
				// attempt starts them again.
				currentLoginAttemptNumber++;

				api.IsConnected = false;
				await api.StopMonitoringConnectionState();
				await api.StopLpaServerStream();

				var waitTime = 15;

				Logger.LogError(LpaConsts.LogId, $"Disconnect. Attempt {currentLoginAttemptNumber} of {MAX_LOGIN_ATTEMPTS_NUMBER}. Wait {waitTime} seconds");
				Logger.LogTrace(LpaConsts.LogId, ex, ex.Message);

				// Non-active states for all nodes

				foreach (var unit in root.GetNodes())
				{
					// Building each node with connected set to false gives its inactive states,
					// which are then published for every node.
					var states = IxrarenUnit.CreateFromUnit(unit, false).GetStates();
					var state = unit.SetStates(states, Localizer);

					await root.DataBus.Write(state, token);
				}

				var connectionEvent = root.CreateConnectionAttemptEvent(Localizer, currentLoginAttemptNumber, MAX_LOGIN_ATTEMPTS_NUMBER);

				await root.DataBus.Write(connectionEvent, token);

				// Waits 15 seconds between attempts, so three failures take about 45 seconds
				// before the loop ends. Cancellation here throws out of the catch and ends the
				// method.
				await Task.Delay(TimeSpan.FromSeconds(waitTime), token);
			}
		}

		Logger.LogInformation(LpaConsts.LogId, "Exited from PostInitialized");
	}

	protected override Task UpdateSettings(
		RootNode<ILpaApi> root,
		IUnit node,
		ISettings settings,
		IDictionary<string, (object oldVal, object newVal)> changes,
		CancellationToken token
	)
	{
		// Only settings changes on the root restart the connection; changes on any other node are
		// ignored.
		if (node is not RootNode<ILpaApi>)
		{
			return Task.CompletedTask;
		}

		root.CancelTask();

		// PostInitialize is restarted without awaiting, using the root's token source after
		// CancelTask, so its result and exceptions are not observed here.
		_ = PostInitialize(root, root.TokenSource.Token);

		return Task.CompletedTask;
	}

	public override async ValueTask<dralaria.primitives.dto.meta.Unit> GetElement(string uid, CancellationToken token = default)
	{
		var unit = await base.GetElement(uid, token);

		// Only terminals and zones get a play-media reaction built from the cached uploaded files.
		if (unit.InternalType == "AX_LPA_TERMINAL" || unit.InternalType == "AX_LPA_ZONE")
		{
			var root = GetRoot(unit.Uid);
			var api = root.DeviceLogic ?? throw new CoreException("Services aren't initialized");

			var reactWithParams = unit.GetPlayMediaReactWithParams(api.UploadedFiles);

			// When no reaction can be built, the unit is returned unchanged after logging.
			if (!reactWithParams.HasValue)
			{
				Logger.LogError(LpaConsts.LogId, "Failed to create {0} reaction", "ACT_PLAY_MEDIA_FILE");
				return unit;
			}

			return unit.UpdateUnitReact(reactWithParams.Value);
		}

		return unit;
	}
}
