/*
 * Sends control and configuration commands to a PERCo controller over the transport held by
 * BaseService. Each public method builds one payload object, wraps it in a PercoPacket stamped
 * with the session id given to the constructor, sends it with the inherited PushMessage and turns
 * the raw reply into an ApiResult with HandleResult. A few methods chain several requests. Reader
 * verification sends two packets, state polling repeats until cancellation, and configuration
 * download probes device addresses one at a time. Executor commands address one direction of an
 * executor by adding the direction to its base address.
 */
using System.Net;
using System.Runtime.CompilerServices;

using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2;
using dralaria.driver.perco.module.api.model.v2.config;
using dralaria.driver.perco.module.api.model.v2.config.resource;
using dralaria.driver.perco.module.api.model.v2.control;
using dralaria.driver.perco.module.api.model.v2.journal;
using dralaria.driver.perco.module.api.model.v2.service;
using dralaria.driver.perco.module.api.model.v2.system;
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.lib.driver.transport;

namespace dralaria.driver.perco.module.api.impl.api_v2;

public class ConfigApi : BaseService, IConfigApi
{
	public ConfigApi(EndPoint endPoint, ITransport<byte[]> transport, ushort sessionId) : base(endPoint, transport, sessionId)
	{
	}

	/// <summary>
	/// Pairs a payload with the SessionId fixed at construction; the methods that build PercoPacket
	/// directly produce the same kind of packet.
	/// </summary>
	private PercoPacket getPacket(IPercoData<IEnumerable<byte>> data) => new PercoPacket(SessionId, data);

	public async Task<ApiResult> Login(string pass, CancellationToken token)
	{
		// The payload carries the session id, the password and an empty string as its third
		// argument.
		var rawResult = await PushMessage(getPacket(new InitSession(SessionId, pass, "")), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> SetTime(DateTime dt, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new TimeConfig(dt)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Setup(IAlarmGen alarmGen, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new AlarmGenConfig(alarmGen)), token);

		return HandleResult(rawResult);
	}

	public async IAsyncEnumerable<ApiResult<PercoState>> GetPercoStates([EnumeratorCancellation] CancellationToken token)
	{
		// Each round sends one StateData request and parses the reply with InternalState. There is
		// no delay between rounds, so polling runs back to back until the token is cancelled or
		// the caller stops enumerating.
		while (!token.IsCancellationRequested)
		{
			var rawData = await PushMessage(getPacket(new StateData()), token);
			var states  = new InternalState().Parse(rawData);
			if (states?.Any() == true)
			{
				// Tuples come as name, address and sz, while PercoState takes the address first;
				// the third PercoState field is always -1 here.
				foreach (var (stateName, accessPointAddress, sz) in states)
				{
					yield return new ApiResult<PercoState>(true, "", 0,
						new PercoState(accessPointAddress, stateName, -1, sz));
				}
			}
			else
			{
				// A null or empty parse yields one failed result with a placeholder state (address
				// -1, empty name and list), and then the loop polls again.
				yield return
					new ApiResult<PercoState>(false, "", -1, new PercoState(-1, "", -1, Array.Empty<string>()));
			}
		}
	}

	public async Task<ApiResult> Setup(IVerifyConfig reader, CancellationToken token)
	{
		// Two VerifyRCConfig packets are sent, flag true first, then false. The second is sent
		// even when the first fails.
		var result           = await PushMessage(getPacket(new VerifyRCConfig(reader, true)), token);
		var structureSetting = await PushMessage(getPacket(new VerifyRCConfig(reader, false)), token);

		// The first reply is reported when its Error is nonzero; otherwise the result comes from
		// the second reply.
		return HandleResult(result.Error == 0 ? structureSetting : result);
	}

	public async Task<ApiResult> Setup(IExecutorConfig executor, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ExecutorConfig(executor)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Setup(IReader reader, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ReaderConfig(reader)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Setup(ITrain train, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new TrainConfig(train)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Setup(IInput input, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new InputConfig(input)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Setup(IOutput output, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new OutputConfig(output)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Setup(IZone zone, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ZoneConfig(zone)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> EnableWebUI(CancellationToken token)
	{
		var rawResult = await PushMessage(new PercoPacket(SessionId, new ControlWebAccess(true)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> DisableWebUI(CancellationToken token)
	{
		var rawResult = await PushMessage(new PercoPacket(SessionId, new ControlWebAccess(false)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Open(int address, int direction, byte time, string type, CancellationToken token)
	{
		// The byte cast wraps large sums, so address 4 with direction 1 gives 5, and 250 with 10
		// gives 4. Open sends the given time with a final argument of 1, and Close sends time 0
		// with 0.
		var data      = new UnlockExecutor((byte)(address + direction), time, 1);
		var rawResult = await PushMessage(getPacket(data), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Close(int address, int direction, CancellationToken token)
	{
		var data      = new UnlockExecutor((byte)(address + direction), 0, 0);
		var rawResult = await PushMessage(getPacket(data), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> ChangeMode(IReader reader, byte newMode, CancellationToken token)
	{
		var data      = new ChangeReaderMode(reader.Address, newMode);
		var rawResult = await PushMessage(getPacket(data), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> ChangeMode(IExecutorConfig executer, int direction, AccessMode newMode, CancellationToken token)
	{
		// Uses the same address arithmetic as Open, and the AccessMode value is narrowed to a byte
		// for the request.
		var data = new ChangeModeRequest
		{
			Address = (byte)(executer.Address + direction),
			Mode    = (byte)newMode
		};
		var rawResult = await PushMessage(getPacket(new ChangeReaderMode(data)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Arm(IZone zone, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ZoneArm(zone.Address, true)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Disarm(IZone zone, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ZoneArm(zone.Address, false)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> HandleAlarm(IExecutorConfig executor, CancellationToken token)
	{
		// Sending AlarmActive false for the executor address clears its alarm; RaiseAlarm sends
		// the same request with true.
		var rawResult = await PushMessage(getPacket(new ControlAcsAlarm
			{
				Address     = executor.Address,
				AlarmActive = false
			}), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> HandleAlarm(IZone zone, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ZoneHandleAlarm(zone.Address)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> RaiseAlarm(IExecutorConfig executor, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new ControlAcsAlarm
			{
				Address     = executor.Address,
				AlarmActive = true
			}), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> SetupFormatCard(TypeCard formatCard, CancellationToken token)
	{
		var rawResult = await PushMessage(new PercoPacket(SessionId, new FormatCard((byte)formatCard)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> SetupArea(IEnumerable<IReader> readers, CancellationToken token)
	{
		var rawResult = await PushMessage(getPacket(new AreaConfig(readers)), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> ClearWeeks(CancellationToken token)
	{
		// ClearWeeks and ClearDays differ only in the resource code passed to
		// InitResource.GetCleanData.
		var packet    = new PercoPacket(SessionId, InitResource.GetCleanData(0xA01));
		var rawResult = await PushMessage(packet, token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> ClearDays(CancellationToken token)
	{
		var packet    = new PercoPacket(SessionId, InitResource.GetCleanData(0x901));
		var rawResult = await PushMessage(packet, token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Activate(byte address, int time, CancellationToken token)
	{
		// ControlType 1 activates the output and Normalize sends 0. The time is truncated to a
		// byte, so 300 becomes 44.
		var o = new ControlOutput
		{
			Address     = address,
			ControlType = 1,
			Time        = (byte)time
		};
		var rawResult = await PushMessage(getPacket(o), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult> Normalize(byte address, int time, CancellationToken token)
	{
		var o = new ControlOutput
		{
			Address     = address,
			ControlType = 0,
			Time        = (byte)time
		};
		var rawResult = await PushMessage(getPacket(o), token);

		return HandleResult(rawResult);
	}

	public async Task<ApiResult<ReadConfigResponse>> DownloadConfiguration(CancellationToken token)
	{
		var devices = new List<IInternalDevice>();

		// Each tuple lists the addresses to probe, the ReadConfig type byte and the device type
		// label. Executors use addresses 0–7 with 0x05 and readers use 0–15 with 0x06, which makes
		// 24 separate round trips.
		var iterations = new List<Tuple<IEnumerable<int>, byte, string>>
		{
			Tuple.Create(Enumerable.Range(0, 8), (byte)0x05, "DRALARIA_PERCO_EXEC"),
			Tuple.Create(Enumerable.Range(0, 16), (byte)0x06, "DRALARIA_PERCO_READER")
		};

		foreach (var iteration in iterations)
		{
			foreach (var i in iteration.Item1)
			{
				var address = (byte)i;

				var readTypeResponse = await PushMessage(getPacket(new ReadConfig(iteration.Item2, address)), token);
				// A device counts as present only when its ReadConfig reply has Error 0; other
				// replies are skipped silently.
				if (readTypeResponse.Error == 0)
				{
					devices.Add(new InternalDevice
					{
						DeviceType = iteration.Item3,
						Address    = address
					});
				}
			}
		}

		// A single extra request lists second-layer devices. All addresses parsed from it are
		// recorded as executors.
		var second = await PushMessage(getPacket(new GetSecondLayerDevices()), token);

		foreach (var x in GetSecondLayerDevices.GetDevicesAddress(second))
		{
			// The reply's Error is checked inside the loop, so the addresses are parsed even from
			// a failed reply, but none are added in that case.
			if (second.Error == 0)
			{
				devices.Add(new InternalDevice()
				{
					DeviceType = "DRALARIA_PERCO_EXEC",
					Address    = x
				});
			}
		}

		// Success is always reported here, with empty strings and an empty dictionary, whatever
		// individual probes returned.
		return new ApiResult<ReadConfigResponse>(true, "", 0, new ReadConfigResponse("", "", new Dictionary<string, object>(), devices));
	}

	public async Task<ApiResult<int>> GetUserCount(CancellationToken token)
	{
		var       pc           = getPacket(new ReadConfig(20, 1));
		var       rawData      = await PushMessage(pc, token);
		// The count occupies bytes 3 to 6 of the reply, so any reply shorter than 7 bytes yields a
		// failure with count -1.
		if (rawData.RealSize < 7)
		{
			return new ApiResult<int>(false, "", -1, -1);
		}

		// The four bytes at offset 3 of the serialized reply are read as an int, with the false
		// flag passed to ToIntX.
		var countUser = rawData.Serialize().ToIntX<int>(3, 4, false);

		return new ApiResult<int>(true, "", 0, countUser);
	}
}
