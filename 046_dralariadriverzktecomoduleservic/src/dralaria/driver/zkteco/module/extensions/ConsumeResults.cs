/*
 * Turns the result codes of person commands sent to a controller into events.
 * HandlePersonCommandResults looks up the node whose "serial" setting matches the first command's
 * serial. If any command timed out, it hands off to handlePersonTimeoutResults, which writes an
 * error event and, where the node switches to disconnected, its states and a DISCONNECTED event to
 * the root's data bus. Otherwise it writes a user added, user deleted or error event built by
 * CreateEventResult. CreateApiPersonResult maps the same results to an ApiEvent without needing a
 * node or the bus.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module.extensions;

internal class ConsumeResults
{
	/// <summary>
	/// Left null by the constructor without a root, so HandlePersonCommandResults throws when it is
	/// used after that constructor.
	/// </summary>
	private RootNode<IZkApi>? _root;
	private ILogger _logger;
	private IStringLocalizer _localizer;
	private ZkTecoOptions _options;

	public ConsumeResults(RootNode<IZkApi> root, ILogger logger, IStringLocalizer localizer, ZkTecoOptions options)
	{
		_root = root;
		_logger = logger;
		_localizer = localizer;
		_options = options;
	}

	public ConsumeResults(ILogger logger, IStringLocalizer stringLocalizer, ZkTecoOptions options)
	{
		_logger = logger;
		_localizer = stringLocalizer;
		_options = options;
	}

	/// <summary>
	/// All commands are taken to belong to one device, since only the first command's serial is
	/// used. The timeout check comes before the output check, so a timeout is reported even when
	/// output is false.
	/// </summary>
	public async ValueTask HandlePersonCommandResults(Person person, ResultCommand[] commands, bool isCreate, bool output, CancellationToken token)
	{
		if (commands.Length == 0)
		{
			_logger.LogWarning(Consts.LOG_ID, "Commands array has 0 elements. Skip");
			return;
		}

		var serialNumber = commands[0].SerialNumber;

		if (_root is null) throw new Exception("Root has null value.");

		var unit = _root.GetNode(x => x.Settings.Get<string>("serial", "") == serialNumber);
		if (unit is null)
		{
			_logger.LogWarning(Consts.LOG_ID, $"Node element not found for item: " + serialNumber + " at HandlePersonCommandResults");
			return;
		}

		// With any timed-out command present, no user event is written for the other commands in
		// the batch.
		if (commands.Any(c => c.ResultCode == (int)CommandErrors.TimeoutNetworkError))
		{
			await handlePersonTimeoutResults(_root, commands, token);

			return;
		}

		if (!output) return;


		var (eventId, friendly, desc) = CreateEventResult(commands, isCreate, $"{person.Bio.Name} {person.Bio.Surname}");

		var evt = unit.CreateEvent(eventId, friendly, desc);
		await _root.DataBus.Write(evt);
	}

	private async Task handlePersonTimeoutResults(RootNode<IZkApi> root, ResultCommand[] commands, CancellationToken token)
	{
		// The node is looked up again by the serial of the first timed-out command, which need not
		// be the first command overall.
		var tCmds = commands.Where(c => c.ResultCode == (int)CommandErrors.TimeoutNetworkError);
		var cmd = tCmds.FirstOrDefault();

		var unit = root.GetNode(x => x.Settings.Get<string>("serial", "") == cmd.SerialNumber);
		if (unit is null)
		{
			_logger.LogWarning(Consts.LOG_ID, $"Not found a unit with a serial number {cmd.SerialNumber} at timeout exception.");
			return;
		}

		_logger.LogError(Consts.LOG_ID, $"There is a device {cmd.SerialNumber} serial number, that has timeout connection. Type:{unit.InternalType}. Name:{unit.Name}");
		var evt = unit.CreateErrorEvent(_localizer, $"{_localizer["timeout"]} {_options.TimeoutInSeconds}sec");
		await root.DataBus.Write(evt);

		// The state list and the DISCONNECTED event are written only when SetDisconnected returns
		// true. The timeout error event above is written in every case.
		if (unit.SetDisconnected(_localizer))
		{
			await root.DataBus.Write((IIxrarenModel)unit.ListCurrentStates, token);
			await root.DataBus.Write(unit.CreateEvent("DISCONNECTED", _localizer["DISCONNECTED".ToLower()]), token);
		}
	}


	public ApiEvent CreateApiPersonResult(ApiPerson person, ResultCommand[] commands, bool isCreate)
	{
		if (commands.Length == 0)
		{
			_logger.LogWarning(Consts.LOG_ID, "Commands array has 0 elements. Skip");
			return default;
		}

		var serialNumber = commands[0].SerialNumber;

		// Only the timeout result carries the person's Id as UserId. The normal result below
		// leaves it unset.
		if (commands.Any(c => c.ResultCode == (int)CommandErrors.TimeoutNetworkError))
		{
			return new ApiEvent
			{
				EventCode = "ERROR",
				UserId = person.Id.ToString(),
				LocalizedDescription = $"{_localizer["timeout"]} {_options.TimeoutInSeconds}sec.",
				InternalType = "AX_ZK_PUSH_CONTROLLER",
				Serial = serialNumber
			};
		}


		var (eventId, _, desc) = CreateEventResult(commands, isCreate, $"{person.Name} {person.Surname}");

		return new ApiEvent
		{
			EventCode = eventId,
			LocalizedDescription = desc,
			InternalType = "AX_ZK_PUSH_CONTROLLER",
			Serial = serialNumber
		};
	}

	/// <summary>
	/// The code is the ResultCode of the first negative result. Every negative result is logged
	/// first, and zero is used when none is negative. For example, results 0, -4 and -7 give code
	/// -4 and two warnings. Code zero gives USER_ADDED or USER_DELETED by isCreate, with bio as the
	/// description. A code equal to NetWorkError appends the timeout text, and any other negative
	/// code gives the plain command-failed text.
	/// </summary>
	public EventResult CreateEventResult(ResultCommand[] commands, bool isCreate, string bio = "")
	{
		var code = 0;

		if (commands.Any(c => c.ResultCode < 0))
		{
			var tCmds = commands.Where(c => c.ResultCode < 0);
			foreach (var tCmd in tCmds)
			{
				_logger.LogWarning(Consts.LOG_ID,
					$"There is command result has error id: {tCmd.ResultCode} type: {tCmd.Command} serial: {tCmd.SerialNumber}");
			}

			var cmd = tCmds.First();
			code = cmd.ResultCode;
		}

		else code = 0;


		var (eventId, friendly, desc) = code switch
		{
			0 => isCreate switch
			{
				true => ("USER_ADDED", _localizer["user_added"], bio),
				false when !isCreate => ("USER_DELETED", _localizer["user_deleted"], bio),
				_ => ("ERROR", _localizer["error"], _localizer["txt_command_failed"])
			},
			(int)CommandErrors.NetWorkError => ("ERROR", _localizer["error"], $"{_localizer["txt_command_failed"]}:{_localizer["timeout"]}"),
			_ => ("ERROR", _localizer["error"], $"{_localizer["txt_command_failed"]}")
		};

		return new EventResult(eventId, friendly, desc!);
	}


	/// <summary>
	/// Value tuple-like result whose three parts are deconstructed by callers; friendly stays a
	/// LocalizedString, not a plain string.
	/// </summary>
	public record struct EventResult(string eventId, LocalizedString friendly, string desc);
}
