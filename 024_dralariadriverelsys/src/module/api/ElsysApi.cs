/*
 * Talks to an Elsys controller network through one request/response transport. It reads the system
 * configuration page by page and rebuilds it as a tree of units per network. It polls a session
 * for events, states and hardware readings, and it sends control commands and configuration
 * changes. Serve calls InitClient with the endpoint, password and session before its first request
 * and sets ControllerId. The transport is created in the constructor and released by Dispose, and
 * counters on the instance number commands and changes.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.api.transport;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service.db;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.elsys.module.api
{
	internal class ElsysApi : IDisposable
	{
		private readonly ILogger _logger;
		private readonly IStringLocalizer _localizer;
		private readonly IElsysRepository _repository;
		private ElsysTransport _transport;
		
		/// <summary>
		/// Next id handed to changes that arrive without one; seeded from the time of day in the
		/// constructor.
		/// </summary>
		private int _changeId;

		internal Guid ControllerId { get; private set; }
		
		internal IAcsApi AcsApi { get; private set; }
		
		/// <summary>
		/// Pre-incremented in DoCommand, so the first command sent carries 2.
		/// </summary>
		private int _commandId = 1;
		
		public ElsysApi(ILogger<ElsysApi> logger, IStringLocalizer<ElsysApi> localizer, IElsysRepository repository, HttpClient httpClient)
		{
			_logger = logger;
			_localizer = localizer;
			_repository = repository;
			var now = DateTime.Now;
			// For example, 10:30:15.250 gives 10,000,000 + 3,000,000 + 150,000 + 250 = 13,150,250.
			_changeId = now.Hour * 1000000 + now.Minute * 100000 + now.Second * 10000 + now.Millisecond;

			AcsApi = new AcsChangesApi();
			
			_transport = new ElsysTransport(httpClient);
		}
		
		private bool _disposed;

		public void Dispose()
		{
			// Makes repeated calls harmless, so the transport is disposed at most once.
			if (_disposed) return;
			_disposed = true;
			_transport.Dispose();
		}

		public async IAsyncEnumerable<ElsysKsk> LoadConfiguration([EnumeratorCancellation] CancellationToken token)
		{
			var envelops = new List<SysConfigResponse.MBNet>();
			var deviceEnvelops = new List<SysConfigResponse.Device>();
			var lineEnvelops = new List<SysConfigResponse.Line>();
			var mnSubDeviceEnvelops = new List<SysConfigResponse.SubMBNet>();
			
			// Paging starts at command 1; each reply names the next page in NextCmdNo, and -1 ends
			// the loop.
			var cmdIndex = 1;
			while (cmdIndex != -1)
			{
				var env = await _transport.SendRequest(
							new GetSysConfigBody(cmdIndex),
							token);
				envelops.AddRange(env.Body.GetSysConfig.MBNets);
				deviceEnvelops.AddRange(env.Body.GetSysConfig.Devices);
				lineEnvelops.AddRange(env.Body.GetSysConfig.Lines);
				mnSubDeviceEnvelops.AddRange(env.Body.GetSysConfig.MNSubDevices);
				cmdIndex = env.Body.GetSysConfig.NextCmdNo;
			}

			// Building starts only after every page is merged, because lines, devices and
			// sub-devices of one network can arrive on different pages.
			foreach (var mbnet in envelops)
			{
				// The network's own sub-devices are the first units; lines and local parts are
				// appended to this sequence below.
				var units = mnSubDeviceEnvelops.Where(n => n.MBNetID == mbnet.ID)
					.SelectMany(n => n.SubDevices).Select(o => o.CreateUnit()).ToList()
					as IEnumerable<ElsysUnit>;
				
				var linesEnumerator = lineEnvelops.Where(l => l.MasterMNAddr == mbnet.MNAddr);
				// Lines with master address 0 belong to no network, so they are attached to the
				// master network.
				if (mbnet.MBNetType == MBNetTypes.Master) linesEnumerator = linesEnumerator.Concat(lineEnvelops.Where(l => l.MasterMNAddr == 0));
				
				foreach (var line in linesEnumerator)
				{
					IEnumerable<ElsysUnit> deviceUnits = Array.Empty<ElsysUnit>();
					foreach (var controlDevice in deviceEnvelops.Where(d => d.LineID == line.ID))
					{
						IEnumerable<ElsysUnit> subDeviceUnits = Array.Empty<ElsysUnit>();

						foreach (var sub in controlDevice.SubDevices)
						{
							// Readers tied to a door are skipped here and nested under that door
							// instead.
							if (sub.DevType == DevTypes.Reader && sub.ParentDoorID != 0) continue;
							
							if (sub.IsDoor)
							{
								IEnumerable<ElsysUnit> readerUnits = Array.Empty<ElsysUnit>();
								foreach (var readers in controlDevice.SubDevices.Where(s => s.DevType == DevTypes.Reader && s.ParentDoorID == sub.ID))
								{
									// Each reader takes its door's type, and its direction is 1
									// when ReaderRole is true, otherwise 0.
									readers.UpdateDoorType(sub.DevType);
									readerUnits = readerUnits.Append(readers.CreateUnit(param: 
										new Param() {Id = "direction", Val = readers.ReaderRole == true ? 1 : 0}));
								}
								
								if (token.IsCancellationRequested) break;
								subDeviceUnits = subDeviceUnits.Append(sub.CreateUnit(readerUnits));
								continue;
							}

							// A part that uses the network's local operations is lifted to network
							// level as a local part, with address ushort.MaxValue and its name
							// prefixed with '*'.
							if (sub is { DevType: DevTypes.Part, UseMNOPS: true })
							{
								var unit = new SysConfigResponse.SubMBNet.MBSubDevice()
								           {
									           Addr = ushort.MaxValue,
									           DevType = DevTypes.MNLocalPart,
									           ID = sub.ID,
									           Name = $"*{sub.Name}",
								           }.CreateUnit();
								
								units = units.Append(unit);
							}
							else
							{
								subDeviceUnits = subDeviceUnits.Append(sub.CreateUnit());
							}
						}
						
						// Each break leaves only its own loop; the checks at each outer level
						// carry cancellation out, so a partly built network is never yielded.
						if (token.IsCancellationRequested) break;
						
						deviceUnits = deviceUnits.Append(controlDevice.CreateUnit(subDeviceUnits,
							new[] {new Param() {Id = "sdk_mb_type", Val = (int) controlDevice.MBType}}));

					}
					
					if (token.IsCancellationRequested) break;
					units = units.Append(line.CreateUnit(deviceUnits));
				}
				
				if (token.IsCancellationRequested) break;

				var data = mbnet.CreateElsys(units);
				yield return data;
				
			}
		}
		
		public async IAsyncEnumerable<object?> Serve(ConnectionSettings settings, [EnumeratorCancellation] CancellationToken token)
		{
			_logger.LogInformation(DriverConstants.LOG_ID,"Connection initalize");
			_transport.InitClient(settings.EndPoint, settings.Password, settings.SessionId);

			var body = new RequestBody();

			// The reply to this first request yields a Connection with the configuration GUID, but
			// only when the reply has a body.
			var env = await _transport.SendRequest(body, token);
			
			if (env.Body != null)
			{
				yield return new Connection(true, env.Body.ConfigGUID);
			}

			// Registers the controller by IP the first time it is seen, so ControllerId is set
			// before polling starts. The registration is not cancelled with the session: a save cut
			// short would stay pending in the shared context and make every later save fail.
			var ctrl = await _repository.ControllerRepository.GetController(settings.Ip, token);
			
			if (ctrl is null)
			{
				ctrl = new ElsysController() {IpAddress = settings.Ip};
				// Saved with CancellationToken.None, as the comment above explains.
				ctrl = await _repository.ControllerRepository.UpdateController(ctrl, CancellationToken.None);
			}

			ControllerId = ctrl.Id;
			
			// Each poll yields at most one kind of data, tried in order: events, event states,
			// device states, hardware readings. A non-empty kind loops straight back without
			// waiting.
			while (!token.IsCancellationRequested)
			{
				env = await _transport.SendRequest(body, token);

				ApiEvent[]? envelopeClasses;

				if ((envelopeClasses = env.Body.Events.CreateEvents()) is { Length: > 0 })
				{
					yield return envelopeClasses;
					continue;
				}

				ApiState[]? apiStates;

				if ((apiStates = env.Body.Events.CreateStates()) is { Length: > 0 })
				{
					yield return apiStates;
					continue;
				}

				ApiState[]? deviceStates;

				if ((deviceStates = env.Body.DevStates.CreateStates()) is { Length: > 0 })
				{
					yield return deviceStates;
					continue;
				}
				
				ApiHWEvent[]? hwEvents;
				
				// As above, only a reply that carries readings counts; the list is never null, so an
				// empty one falls through to the connection status and the pause.
				if ((hwEvents = env.Body.NumericalHWParams.CreateEvents()) is { Length: > 0 })
				{
					yield return hwEvents;
					continue;
				}

				// Only when all four are empty is the connection status of devices and networks
				// reported, followed by a 400 ms pause.
				yield return env.Body.ConnectedDevices.CreateStates(env.Body.DisconnectedDevices, env.Body.ConnectedMBNets, env.Body.DisconnectedMBNets);
				
				// A cancelled token ends the wait with an OperationCanceledException instead of a
				// normal loop exit.
				await Task.Delay(400, token);
			}
		}

		public async ValueTask<bool> DoCommand(ApiReact command, CancellationToken token)
		{
			// Each command takes the next counter value as its id. The reply's
			// ControlCmdsResponse.Result becomes the return value.
			var ctrlCmdRequest = command.CreateCommand(++_commandId);

			var result = await _transport.SendRequest(ctrlCmdRequest, token);

			return result.Body.ControlCmdsResponse.Result;
		}

		public async ValueTask<ResponseEnvelope?> SendChange(List<ChangesBody.Change> changes, CancellationToken token)
		{
			// Only changes whose ID is 0 get new ids. The caller's objects are changed in place,
			// and Interlocked keeps concurrent callers from drawing the same id.
			foreach (var change in changes.Where(x => x.ID == 0))
			{
				change.ID = Interlocked.Increment(ref _changeId);
			}
			
			var body = new ChangesBody()
			{
				Changes = changes
			};

			var result = await _transport.SendRequest(body, token);
			
			return result;
		}
	}
}
