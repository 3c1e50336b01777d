/*
 * Connects a heart-series access controller to the generic driver base, turning its terminals into
 * controller child units, routing unit actions to door-control and clock-sync commands, and
 * keeping a reconnecting serve loop alive. PostInitialize builds a new API for each connection
 * attempt, registers it on the root through SetupApi, and turns streamed connection messages into
 * root and terminal states. DownloadConfiguration, ChildIsRemoved and PerformAction then work
 * through root.DeviceLogic, so they throw while it is null. UpdateSettings restarts the serve loop
 * when the root's connection parameters change.
 */
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.consts;
using dralaria.driver.heart.module.extensions;
using dralaria.driver.heart.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.dto;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;

using MediatR;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System.Runtime.CompilerServices;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.

namespace dralaria.driver.heart.module.services
{
	internal class HeartDriver : Driver<IHeartApi>
	{
		/// <summary>
		/// Used only by the serve loop, which builds a fresh API instance on every connection
		/// attempt.
		/// </summary>
		private readonly IHeartApiFactory _heartApiFactory;

		public override string Brand => "FINE";
		public override string Model => "FN-6535A";
		public override string Version => "1.0.0";
		public override string AsmName => "dralaria.driver.heart";
		public override string ServiceOwner => "AX_HEART_ROOT";

		public HeartDriver(
			ILogger<HeartDriver> logger,
			IMediator mediator,
			IStringLocalizer<HeartDriver> stringLocalizer,
			IFactory factory,
			IHeartApiFactory heartApiFactory) : base(logger, mediator, stringLocalizer)
		{
			_heartApiFactory = heartApiFactory;
		}

		#region Base Driver Implementation

		/// <summary>
		/// The root is yielded first with an empty parent. After that comes one AX_HEART_CONTROLLER
		/// child per device the API reports, each parented to root.Uid and carrying the device
		/// address as param_address.
		/// </summary>
		protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
			RootNode<IHeartApi> root,
			IUnit unit,
			[EnumeratorCancellation] CancellationToken token)
		{
			if (root.IsDisconnected())
				throw new InvalidOperationException("Unable to download configuration. Connection is closed.");

			var logic = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.DRIVER_IS_NOT_AVAILABLE);
			yield return new("", root);

			// Counts the devices so an empty result can be detected. The root has already been
			// yielded by then, so a consumer sees it before the final exception.
			var count = 0;
			var terminals = root.GetConnectedTerminals();
			await foreach (var device in logic.DownloadConfiguration(terminals, token))
			{
				count++;
				var child = await ConstructUnit(root.Uid, "AX_HEART_CONTROLLER", device.Name,
							new Dictionary<string, object?> { ["param_address"] = device.Address }, root);
				yield return new(root.Uid, child);
			}

			if (count == 0)
				throw new InvalidOperationException("None of these terminals is available.");
		}

		protected override async Task ChildIsRemoved(RootNode<IHeartApi> root, IUnit removedChild, CancellationToken token)
		{
			// Forces an asynchronous continuation before the type check. Children of any other
			// type are ignored and trigger no device cleanup.
			await Task.Yield();
			if (removedChild.InternalType == "AX_HEART_CONTROLLER")
			{
				await (root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.DRIVER_IS_NOT_AVAILABLE))
					.CleanData(removedChild.GetTerminalNumber(), token);
			}
		}

		protected override async Task<IMessage> PerformAction(
			RootNode<IHeartApi> root,
			IUnit unit,
			IAction action,
			CancellationToken token)
		{
			if (unit.IsDisconnected())
				throw new InvalidOperationException("Unable to perform action. Unit is disconnected.");

			var logic = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.DRIVER_IS_NOT_AVAILABLE);
			// SYNCHRONIZE_DATETIME covers every child of the root, whichever unit the action
			// targeted. The door commands go only to the target unit's terminal number.
			var result = action.Id switch
			{
				"SYNCHRONIZE_DATETIME" => await SynchronizeTerminalsDateTime(root, logic, token),
				"REMOTE_DOOR_OPENING" => await logic.ControllDoor(unit.GetTerminalNumber(), DriverActions.REMOTE_DOOR_OPENING_COMMAND, token),
				"ACTIVATE_EMERGENCY_DOOR_OPENING" => await logic.ControllDoor(unit.GetTerminalNumber(), DriverActions.ACTIVATE_EMERGENCY_DOOR_OPENING_COMMAND, token),
				"DEACTIVATE_EMERGENCY_DOOR_OPENING" => await logic.ControllDoor(unit.GetTerminalNumber(), DriverActions.DEACTIVATE_EMERGENCY_DOOR_OPENING_COMMAND, token),
				_ => throw new CoreException("Command is not implemented", CoreError.ACTION_NOT_PERFORMED),
			};

			// The completion flag picks an info or an error event. The message and the action name
			// come from lowercased localizer keys.
			return result.IsCompleted
				? EventExtension.CreateSysInfoEvent(unit, Localizer, Localizer["command_complited".ToLower(), Localizer[action.Id.ToLower()]])
				: EventExtension.CreateErrorEvent(unit, Localizer, Localizer["command_not_complited".ToLower(), Localizer[action.Id.ToLower()]]);
		}

		private static async Task<CommandResult> SynchronizeTerminalsDateTime(RootNode<IHeartApi> root, IHeartApi logic, CancellationToken token)
		{
			var terminals = root.GetChildren().Select(unit => unit.GetTerminalNumber());

			// Using &= keeps syncing after a failure. For example, results true, false, true still
			// try all three terminals and return false. With no children the result is true.
			var allOk = true;
			foreach (var terminal in terminals)
			{
				var result = await logic.SynchronizeDateTime(terminal, token);
				allOk &= result.IsCompleted;
			}

			return new CommandResult(allOk);
		}

		protected override async ValueTask PostInitialize(RootNode<IHeartApi> root, CancellationToken token)
		{
			await root.SetInitialStates(Localizer, token);

			var settings = root.GetConnectionSettings();
			var options = root.GetHeartOptions();
			Logger.LogDebug(DriverConst.LOG_ID, "Start: Initialize {brand} {model} at {ip}:{port}", Brand, Model, settings.Ip, settings.Port);

			// Select is deferred, so this sequence calls GetChildren again each time Serve
			// enumerates it.
			var terminals = root.GetChildren().Select(unit => unit.GetTerminalNumber());
			var children = root.GetChildren();

			// Repeats until the token is cancelled. The cancelled Task.Delay or
			// ThrowIfCancellationRequested then throws OperationCanceledException out of the
			// method.
			while (true)
			{
				// The using declaration disposes this API at the end of each iteration, before the
				// next attempt creates a new one.
				using var logic = _heartApiFactory.CreateApi(settings, options);

				await root.SetupApi(logic);
				token.ThrowIfCancellationRequested();

				try
				{
					await foreach (var message in logic.Serve(terminals, token))
					{
						switch (message)
						{
							case RootConnectionState connection:
								await root.HandleRootConnection(Localizer, connection.IsConnected, token);
								break;

							case InternalState state:
								await root.HandleTerminalConnection(Localizer, state, token);
								break;
						}

						// After a terminal state message, the loop is aborted if every child is
						// now disconnected. The general catch then runs, and a retry follows after
						// 5 s. With no children this check is skipped.
						if (message is InternalState && children.Any())
						{
							if (children.All(x => x.IsDisconnected()))
								throw new InvalidOperationException("Connection to all terminals has been lost.");
						}
					}
				}
				catch (OperationCanceledException e)
				{
					// Cancellation is only logged here. The delay below, given the same cancelled
					// token, is what ends the loop.
					Logger.LogTrace(DriverConst.LOG_ID, e, "Operation cancelled exception");
				}
				catch (Exception e)
				{
					// Any other failure marks the root and every child DISCONNECTED before the
					// retry delay.
					Logger.LogError(DriverConst.LOG_ID, e, "Error occurred");

					await root.SetState(Localizer, root.DataBus, DriverStates.DISCONNECTED, token);
					foreach (var child in children)
						await child.SetState(Localizer, root.DataBus, DriverStates.DISCONNECTED, token);
				}

				await Task.Delay(5000, token);
			}
		}

		protected override Task UpdateSettings(
			RootNode<IHeartApi> root,
			IUnit node,
			ISettings settings,
			IDictionary<string, (object oldVal, object newVal)> changes,
			CancellationToken token)
		{
			if (root.Uid == node.Uid)
			{
				// Only root-level changes to address, port or timeout restart the connection. The
				// current task is cancelled, and PostInitialize is started again without awaiting
				// it.
				if (changes.Keys.Any(x => x == "param_ip_address" || x == "param_port" || x == "param_timeout"))
				{
					root.CancelTask();
					_ = PostInitialize(root.Uid, root.Token);
				}
			}

			return Task.CompletedTask;
		}

		#endregion
	}
}
