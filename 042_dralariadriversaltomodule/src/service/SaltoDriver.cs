/*
 * Runs the SALTO driver. On start it resolves the API and checks the server endpoint from root
 * settings. It restores the last processed event checkpoint and then loops reading the data
 * stream, turning audit trails, door states and exceptions into messages on the root data bus. If
 * the stream ends or fails, the root is marked offline and the read is retried every three seconds
 * until the root token is cancelled. The driver also builds the unit tree from downloaded
 * configuration, forwards door actions to the device logic, and restarts initialization when root
 * settings change.
 */
using dralaria.driver.salto.module.api;
using dralaria.driver.salto.module.api.salto_models;
using dralaria.driver.salto.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

namespace dralaria.driver.salto.module.service;

internal class SaltoDriver(
	ILogger<SaltoDriver> logger,
	IMediator mediator,
	IStringLocalizer<SaltoDriver> stringLocalizer,
	IServiceProvider serviceProvider,
	ISaltoRepository repository
) : Driver<ISaltoAPI>(logger, mediator, stringLocalizer)
{
	private readonly IServiceProvider _serviceProvider = serviceProvider;
	private readonly ISaltoRepository _repository = repository;

	private readonly EventId _logEventId = new(DriverConst.LOG_ID, "SALTO");

	public override string Brand => "SALTO";

	public override string Model => "SHIP Client";

	public override string Version => "1.0.0";

	public override string AsmName => "dralaria.driver.salto";

	public override string ServiceOwner => "AX_SALTO";

	protected override async ValueTask PostInitialize(RootNode<ISaltoAPI> root, CancellationToken token)
	{
		// The API is resolved before the try block, so a failed resolve throws without reaching
		// the dispose in finally.
		var api = (ISaltoAPI?)_serviceProvider.GetService(typeof(ISaltoAPI)) ?? throw new Exception($"Unable to resolve {typeof(ISaltoAPI).Name} service");

		try
		{
			await root.SetupApi(api);

			var rootToken = root.Token;

			// The root stays offline until the first item arrives from the stream.
			await root.SetOffline(Localizer, rootToken);

			var ipAddress = root.Settings.Get<string>(SaltoParams.SERVER_IP);
			var port = root.Settings.Get<int>(SaltoParams.SERVER_PORT);
			var encoding = root.Settings.Get<string>(SaltoParams.SERVER_ENCODING) == "UTF-8"
				? Encoding.UTF8
				: Encoding.GetEncoding("ISO-8859-1");

			// An invalid IP or port only reports a sys-info message and returns, with no retry
			// loop; the finally block still disposes the API.
			if (!IPAddress.TryParse(ipAddress, out var _))
			{
				await root.SendSysInfo(Localizer, $"{Localizer["error_invalid_ip"]}", rootToken);

				return;
			}

			if (port < 0 || port > ushort.MaxValue)
			{
				await root.SendSysInfo(Localizer, $"{Localizer["error_invalid_port"]}", rootToken);

				return;
			}

			var remoteEP = new IPEndPoint(
				IPAddress.Parse(ipAddress),
				port);

			// The checkpoint is keyed by the "ip:port" string, so changing either the IP or the
			// port starts a separate record.
			var lastEventInfo = await _repository.GetLastEventInfo($"{ipAddress}:{port}", token);

			if (lastEventInfo is null)
			{
				// A first-time server starts at event id 0 with the current local time in sortable
				// "s" format, and is saved at once.
				lastEventInfo = new SaltoLastEvent()
				{
					SaltoServerId = $"{ipAddress}:{port}",
					LastEventDateTime = DateTime.Now.ToString("s"),
					LastEventId = 0
				};

				await _repository.UpdateLastEventInfo(lastEventInfo, rootToken);
			}

			// Configuration counts as loaded when the root already has child units.
			api.IsConfigLoaded = root.GetChildren().Any();

			var connectionWas = false;

			while (true)
			{
				try
				{
					await foreach (var data in api.GetData(remoteEP, lastEventInfo, encoding, rootToken))
					{
						IIxrarenModel? dataToSend = data switch
						{
							SaltoDBAuditTrail item => root.GetEvent(Localizer, item),
							OnlineDoorStatus item => root.GetDoorState(Localizer, item),
							SaltoException item => root.GetExceptionEvent(Localizer, item),
							_ => null
						};

						if (dataToSend is not null) await root.DataBus.Write(dataToSend, rootToken);

						// Only a newer audit trail moves the checkpoint. With a stored id of 120,
						// event 121 is saved, while 119 or a repeated 120 is ignored.
						if (data is SaltoDBAuditTrail auditTrail && auditTrail.EventID > lastEventInfo.LastEventId)
						{
							lastEventInfo.LastEventDateTime = auditTrail.EventDateTime.ToString("s");
							lastEventInfo.LastEventId = auditTrail.EventID;

							await _repository.UpdateLastEventInfo(lastEventInfo, rootToken);
						}

						// The root goes online on the first received item, not when the connection
						// opens.
						if (connectionWas is false)
						{
							connectionWas = true;
							await root.SetOnline(Localizer, rootToken);
						}
					}

					// A stream that ends normally is treated as a lost connection, so it goes
					// through the same offline-and-retry path as an error.
					throw new Exception("Connection lost");
				}
				catch (Exception exc)
				{
					Logger.LogWarning(_logEventId, "Error on transport {ex}", exc);

					if (connectionWas)
					{
						// CancellationToken.None lets the offline state still be reported when the
						// root token is already cancelled.
						await root.SetOffline(Localizer, CancellationToken.None);

						connectionWas = false;
					}

					// The delay uses the root token, so cancellation throws here, leaves the loop
					// and reaches the dispose in finally.
					await Task.Delay(3000, rootToken);
				}
			}
		}
		finally
		{
			api?.Dispose();
		}
	}

	protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<ISaltoAPI> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
	{
		// The root is yielded first with an empty parent, then each configured unit is built and
		// yielded under the root uid.
		var config = await (root.DeviceLogic ?? throw new InvalidOperationException("No logic yet")).DownloadConfiguration(token);

		yield return ("", root);

		foreach (var childNodes in config.Units)
		{
			var child = await ConstructUnit(root.Uid, childNodes.Type, childNodes.Name, childNodes.ObjectSettings, root);

			yield return (root.Uid, child);
		}
	}

	protected override async Task<IMessage?> PerformAction(RootNode<ISaltoAPI> root, IUnit unit, IAction action, CancellationToken token)
	{
		try
		{
			Logger.LogDebug(_logEventId, $"PerformAction \"{action.Id}\" on \"{unit.Uid}\"");

			if (Localizer is null)
			{
				throw new Exception("Resources not found");
			}

			var logic = root.DeviceLogic ?? throw new InvalidOperationException("PerformAction called while DeviceLogic is not set yet");

			// Only door units accept actions; any other unit or action id falls through to the
			// "Action not supported" exception below.
			if (unit.InternalType == "AX_SALTO_DOOR")
			{
				var doorId = unit.Settings.Get<string>("door_id");

				switch (action.Id)
				{
					case SaltoActions.OPEN:
					case SaltoActions.EMERGENCY_OPEN:
					case SaltoActions.EMERGENCY_CLOSE:
					case SaltoActions.END_EMERGENCY:
						var result = await logic.DoorPerformAction(doorId, action.Id, token);

						return unit.CreateSysInfoEvent(Localizer, result);
				}
			}

			throw new InvalidOperationException("Action not supported");
		}
		catch (Exception exc)
		{
			// The error is logged and rethrown, so the caller still sees the failure.
			Logger.LogError(_logEventId, $"Action \"{action.Id}\" on \"{unit.Uid}\" error: {exc}");

			throw;
		}
	}

	protected override Task UpdateSettings(RootNode<ISaltoAPI> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
	{
		// Changes on child nodes are only logged. Only a root change cancels the running task and
		// starts initialization again.
		if (changes.Count > 0)
		{
			Logger.LogDebug(_logEventId, $"Settings changed");

			if (node is RootNode<ISaltoAPI>)
			{
				root.CancelTask();

				PostInitialize(root, token);
			}
		}

		return Task.CompletedTask;
	}
}
