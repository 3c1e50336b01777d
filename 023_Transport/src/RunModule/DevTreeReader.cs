/*
 * Builds a tree of boxes, modules and units from a device link and collects each unit's
 * configuration. Read opens the channel if it is not ready and sends broadcast unsubscribe and
 * status requests. The replies to the status requests register boxes and modules in _boxes. It
 * then subscribes to each unread module in turn and waits on _tcs while onPacketsReceived stores
 * incoming unit configs and completes _tcs when that module's end message arrives. _boxes, _tcs,
 * _cts and _currentBoxAndModule are shared between the read loop and the transport's receive
 * handler. ReadByWireShark replays a capture file through the same handler.
 */
using System.Collections.Concurrent;
using SharpUtils.Misc;
using Transport;
using TransportR = Transport.TransportR;
using Transport.Parse;

using static Transport.Parse.ModuleSubscribe;
using Microsoft.Extensions.Logging;
using System.Threading;

namespace RunModule;

internal sealed class DevTreeReader
{
	/// <summary>
	/// Cookie put on the broadcast status requests; incoming packets whose HeaderTo cookie matches
	/// it are parsed as BootStatus.
	/// </summary>
	private const Byte BOX_COOCKIE_EX = 0x42;
	/// <summary>
	/// Cookie put on subscribe requests; replies carrying it hold message 1 (end of subscription)
	/// or message 2 (one unit config).
	/// </summary>
	private const Byte SUBSCRIBE_COOCKIE = 0x5A;
	/// <summary>
	/// How many times each broadcast round is sent, and how many subscribe attempts each module
	/// gets.
	/// </summary>
	private const Int32 MAGIC_REPEAT_COUNT = 3;

	private readonly Action<String> _echoDelegate;
	private readonly ILoggerFactory _loggerFactory;
	private readonly ILogger _log;
	/// <summary>
	/// Boxes keyed by box number. The collection is replaced at the start of every read and written
	/// from the receive handler.
	/// </summary>
	private ConcurrentDictionary<Byte, BoxInfo> _boxes;
	/// <summary>
	/// Completed by the channel-link event, by the end message of the awaited module, or by the
	/// attempt timeout. It is replaced before each wait so that a late result cannot complete a
	/// newer wait.
	/// </summary>
	private TaskCompletionSource<Boolean> _tcs;
	/// <summary>
	/// Per-attempt timeout source. The handler moves its deadline to 20 s on each unit config, so a
	/// module still sending configs is not cut off by the initial 5 s.
	/// </summary>
	private CancellationTokenSource? _cts;
	/// <summary>
	/// Box and module whose end-of-subscription message is awaited; message 1 from any other source
	/// is ignored.
	/// </summary>
	private Tuple<Byte, Byte>? _currentBoxAndModule;

	#region construction
	/// <summary>
	/// echoDelegate may be null, and echo then does nothing.
	/// </summary>
	internal DevTreeReader(Action<String>? echoDelegate, ILoggerFactory loggerFactory)
	{
		_echoDelegate = echoDelegate;
		_loggerFactory = loggerFactory;
		_log = _loggerFactory.CreateLogger<DevTreeReader>();
	}
	private void echo(String info)
	{
		if (_echoDelegate != null)
			_echoDelegate(info);
	}
	#endregion

	#region external procedures
	/// <summary>
	/// Returns null if Ethernet init fails. The transport is disposed once the read finishes.
	/// </summary>
	internal async Task<IReadOnlyDictionary<Byte, List<TreeUnit>>?> Read(
		String ip, Int32 port, String localIp, CancellationToken token)
	{
		using (var eTransport = new Transport.EthernetTransportR(_loggerFactory.CreateLogger<Transport.EthernetTransportR>()))
		{
			if (!eTransport.Init(ip, port, localIp, out _))
				return null;

			return await Read(eTransport, token);
		}
	}
	/// <summary>
	/// Returns null if serial init fails. The transport is disposed once the read finishes.
	/// </summary>
	internal async Task<IReadOnlyDictionary<Byte, List<TreeUnit>>?> Read(
		String portName, Int32 baud, CancellationToken token)
	{
		using (var sTransport = new Transport.SerialTransportR(_loggerFactory.CreateLogger<Transport.SerialTransportR>()))
		{
			if (!sTransport.Init(portName, baud, out _))
				return null;

			return await Read(sTransport, token);
		}
	}
	/// <summary>
	/// Rows are parsed one by one with messenger and envelope passed by ref, so parser state
	/// carries over between rows. Only Read-direction rows reach the handler.
	/// </summary>
	internal IReadOnlyDictionary<Byte, List<TreeUnit>>? ReadByWireShark(String file)
	{
		var t = new WiresharkParser();
		var packets = t.ParseStream(file);

		Byte? messenger = null;
		Byte? envelope = null;

		_boxes = new ConcurrentDictionary<Byte, BoxInfo>();
		_tcs = new TaskCompletionSource<Boolean>();
		// Created so that the handler's CancelAfter call on a unit config has a source to act on.
		_cts = new CancellationTokenSource();

		foreach (var pack in packets)
		{
			if (pack.Direction == SnifferParser.DataRow.Directions.Read)
			{
				var d = pack.Data.ToList();
				var parsed = new List<PacketR>();

				PacketR.TryParse(_log, ref d, ref messenger, ref envelope, out parsed);

				onPacketsReceived(null, new (parsed));
			}
		}

		return _boxes.ToDictionary(
			b => b.Key, 
			b => b.Value.Units.ToList());
	}
	#endregion

	#region logic
	/// <summary>
	/// Returns null when the channel does not open, when reading is cancelled or times out, or on
	/// any exception. The finally block unhooks both handlers so the transport no longer calls into
	/// this reader.
	/// </summary>
	internal async Task<IReadOnlyDictionary<Byte, List<TreeUnit>>?> Read(TransportR transport, CancellationToken token)
	{
		try
		{
			if (!await read(transport, token))
			{
				_log.LogDebug("rbcr end phis read. Null.");
				return null;
			}

			_log.LogDebug("rbcr end phis read. True.");

			return _boxes.ToDictionary(
				b => b.Key,
				b => b.Value.Units.ToList());
		}
		catch (Exception ex)
		{
			_log.LogDebug("rbcr fatal unexpected problem: " + ex.ToString());
			return null;
		}
		finally
		{
			transport.OnChannelLink -= onChannelLink;
			transport.PacketsReceived -= onPacketsReceived;
		}
	}

	private void push<T>(TransportR transport, UnitAddressChain address, T instance, Byte? cookie = null) where T: class
	{
		transport.Push(new PacketR[] { PacketR.Create(address, ProtoFabric.Build(instance), cookie) });
	}
	private void pushBoot<T>(TransportR transport, UnitAddressChain address, T instance, Byte? cookie = null) where T: class
	{
		transport.Push(new PacketR[] { PacketR.CreateForBoot(address, ProtoFabric.Build(instance), cookie) });
	}
	/// <summary>
	/// Only the first result counts, because TrySetResult ignores later calls.
	/// </summary>
	private void onChannelLink(Object? sender, ChannelLinkArgs e)
	{
		_tcs.TrySetResult(e.IsOpened);
	}
	/// <summary>
	/// Dispatches on the HeaderTo cookie. An exception is caught for the whole batch, so the
	/// packets after a failing one in that batch are dropped.
	/// </summary>
	private void onPacketsReceived(Object? sender, Transport.PacketsReceivedArgs e)
	{
		try
		{
			foreach (var packet in e.Packets)
			{
				switch (packet.HeaderTo.Cookie)
				{
				case BOX_COOCKIE_EX:
				{
					if (packet.GetProtoStruct<BootStatus>() is var status && status != null)
					{
						// A box is created when its first status arrives. PushModule ignores
						// repeated module addresses, so the three status broadcasts yield one
						// module entry each.
						var boxNumber = (Byte)status.BoxAddress;

						_log.LogDebug($"rbcr TreeReader: Box '{status.BoxAddress}' added. Module: {status.ModuleAddress}. App: {status.AppType}, Board: {status.BoardVersion}, BootVer: {status.BootVersion}");

						if (!_boxes.TryGetValue(boxNumber, out var boxInfo))
						{
							boxInfo = new BoxInfo(boxNumber);
							_boxes[boxNumber] = boxInfo;
						}

						boxInfo.PushModule(status);
					}
					break;
				}
				case SUBSCRIBE_COOCKIE:
				{
					// Message 1 ends the subscription, but only when it comes from the module
					// being read.
					if (packet.MessageNumber == 1)
					{
						if (_currentBoxAndModule != null)
						{
							if (packet.HeaderFrom.Box != _currentBoxAndModule.Item1 ||
								packet.HeaderFrom.Module != _currentBoxAndModule.Item2)
							{
								_log.LogDebug($"rbcr TreeReader: unexpected status of Box {packet.HeaderFrom.Box}, Module {packet.HeaderFrom.Module}. Expected Box {_currentBoxAndModule.Item1}, Module {_currentBoxAndModule.Item2}! Skip.");
							}
							else
							{
								_log.LogDebug($"rbcr TreeReader: Box {packet.HeaderFrom.Box}, Module {packet.HeaderFrom.Module}. End subscription.");
								_tcs.TrySetResult(true);
							}
						}
					}
					else if (packet.MessageNumber == 2)
					{
						// Message 2 carries one unit config.
						var unitConfigBase = packet.GetProtoStruct<SubUnitConfigBase>();
						if (unitConfigBase == null)
						{
							_log.LogDebug($"rbcr TreeReader: Box {packet.HeaderFrom.Box}, Module {packet.HeaderFrom.Module}. Unit: {packet.Address}. BadConfig!");
						}
						else
						{
							_cts!.CancelAfter(20000);

							var address = new UnitAddressChain(packet.HeaderFrom.Box, packet.HeaderFrom.Module, packet.Address.IDChain, packet.UnitType);
							// Throws if no status from this box was seen; the catch below logs it.
							var result = _boxes[packet.HeaderFrom.Box].PushUnit(new TreeUnit(address, unitConfigBase));

							_log.LogDebug($"rbcr TreeReader: Box {packet.HeaderFrom.Box}, Module {packet.HeaderFrom.Module}. Unit: {address}. {(result ? "Added" : "Duplicated!")}...");
						}
					}
					else
					{
						_log.LogDebug($"rbcr TreeReader: Unexpected subscribe message {packet.MessageNumber}!.");
					}
					break;
				}
				default:
				{
					_log.LogDebug($"rbcr TreeReader: Unexpected cookie {packet.HeaderFrom.Cookie}!.");
					break;
				}
				}
			}
		}
		catch (Exception ex)
		{
			_log.LogDebug($"rbcr TreeReader: failed {ex.Message}!.");
		}
	}
	/// <summary>
	/// Returns true only when no module is left unread and at least 20 s have passed since the
	/// status broadcasts.
	/// </summary>
	private async Task<Boolean> read(TransportR transport, CancellationToken token)
	{
		_currentBoxAndModule = null;

		_boxes = new ConcurrentDictionary<Byte, BoxInfo>();

		// The results are set on the transport's threads, which the end of a read stops and waits
		// for, so the read goes on apart from them.
		_tcs = new TaskCompletionSource<Boolean>(TaskCreationOptions.RunContinuationsAsynchronously);

		// Starts the transport and waits for the link event; a closed link ends the read with
		// false.
		if (!transport.IsReady)
		{
			transport.OnChannelLink += onChannelLink;
			transport.Start();
			if (!await _tcs.Task)
				return false;
			echo("Канал связи открыт...");
		}

		#region send packets
		echo("Инициализация...");

		// Sent before the handler is attached, so replies to this broadcast are not collected.
		pushBoot(transport, UnitAddressChain.CreateBroadcastBoxBoot(), new Status(), Box.BOX_COOCKIE);

		// Three rounds of unsubscribes, 500 ms apart. A cancelled token makes Task.Delay throw,
		// and Read turns that into null.
		for (int t = 0; t < MAGIC_REPEAT_COUNT; t++)
		{
			push(transport, UnitAddressChain.CreateBroadcastModule(1, 2), new ModuleSubscribe(Modes.Unsubscribe), SUBSCRIBE_COOCKIE);
			push(transport, UnitAddressChain.CreateBroadcastModule(2, 3), new ModuleSubscribe(Modes.Unsubscribe), SUBSCRIBE_COOCKIE);
			push(transport, UnitAddressChain.CreateBroadcastModule(3, 4), new ModuleSubscribe(Modes.Unsubscribe), SUBSCRIBE_COOCKIE);
			await Task.Delay(500, token);
		}

		// Attached only now, so boxes are collected from the status broadcasts below.
		transport.PacketsReceived += onPacketsReceived;

		for (int t = 0; t < MAGIC_REPEAT_COUNT; t++)
		{
			transport.Push(new PacketR[] { 
				PacketR.CreateForBoot(
					UnitAddressChain.CreateBroadcastAllBoot(), 
					ProtoFabric.Build(new Transport.Parse.Status()), 
					BOX_COOCKIE_EX) });

			await Task.Delay(1000, token);
		}
		#endregion

		// This delay does not watch the token. It sets the earliest point at which an empty queue
		// counts as done.
		var minTimeTask = Task.Delay(20000);

		while (!token.IsCancellationRequested)
		{
			// Modules returns a locked snapshot. The first unread module across all boxes is
			// picked.
			if (_boxes.Values.SelectMany(b => b.Modules.Select(m => new { Box = b, Module = m })).FirstOrDefault(p => p.Module.IsRead == false) is var boxModule && boxModule == null)
			{
				if (minTimeTask.IsCompleted)
					return true;

				// Polls every 100 ms, because boxes and modules can still arrive.
				await Task.Delay(100);
				continue;
			}

			// A module with no application, AppType <= 0, is marked read without subscribing.
			if (boxModule.Module.Status.AppType <= 0)
			{
				echo($"Читаем: Ящик {boxModule.Box.Number}, Модуль '{boxModule.Module.Description}'. Отсутствует прошивка!");
				boxModule.Module.IsRead = true;
				continue;
			}

			_currentBoxAndModule = Tuple.Create(boxModule.Box.Number, boxModule.Module.Number);

			for (int t = 0; t < MAGIC_REPEAT_COUNT; t++)
			{
				if (t == 0) echo($"Читаем: Ящик {boxModule.Box.Number}, Модуль '{boxModule.Module.Description}'");
				else echo($"Читаем: Ящик {boxModule.Box.Number}, Модуль '{boxModule.Module.Description}'. Попытка №{t + 1}");

				// Fresh per attempt, so a result from an earlier attempt cannot complete this
				// wait.
				_tcs = new TaskCompletionSource<Boolean>(TaskCreationOptions.RunContinuationsAsynchronously);

				// The linked source fires on the outer token or after the 5 s timeout, and the
				// registration then completes _tcs with false. Both are disposed after each
				// attempt.
				using (_cts = CancellationTokenSource.CreateLinkedTokenSource(token))
				using (var reg = _cts.Token.Register(() =>
				{
					_tcs.TrySetResult(false);
				}))
				{
					// For example, box 1 module 2 gives the chain (1, 2, 3), which matches the
					// broadcast pairs used for unsubscribing.
					var address = UnitAddressChain.CreateModule(boxModule.Box.Number, boxModule.Module.Number, (Byte)(boxModule.Module.Number + 1));

					push(transport, address, new ModuleSubscribe(Modes.FastConfigAndStop), SUBSCRIBE_COOCKIE);

					_cts.CancelAfter(5000);

					// False means a timeout or a cancel; the outer token tells them apart.
					if (!await _tcs.Task)
					{
						if (token.IsCancellationRequested)
						{
							echo("Чтение отменено");
							return false;
						}

						continue;
					}

					boxModule.Module.IsRead = true;
					break;
				}

			}

			// All three attempts timed out, so the whole read fails.
			if (!boxModule.Module.IsRead)
			{
				echo("Таймаут чтения конфигурации!");
				return false;
			}
		}

		// Reached only when the token is cancelled while the loop waits for modules.
		return false;
	}
	#endregion

	private sealed class BoxInfo
	{
		internal readonly Byte Number;

		private List<ModuleInfo> _modules;
		private List<TreeUnit> _units;

		/// <summary>
		/// Returns a copy taken under the lock, so the read loop can enumerate while the handler
		/// adds modules.
		/// </summary>
		internal IEnumerable<ModuleInfo> Modules { get { lock (_modules) return _modules.ToArray(); } }
		internal IEnumerable<TreeUnit> Units => _units;

		internal BoxInfo(Byte number)
		{
			Number = number;
			_modules = new();
			_units = new();
		}

		internal void PushModule(Transport.Parse.BootStatus status)
		{
			lock (_modules)
			{
				if (!_modules.Any(m => m.Status.ModuleAddress == status.ModuleAddress))
					_modules.Add(new ModuleInfo(status));
			}
		}
		/// <summary>
		/// Returns false when a unit with the same address sequence is already stored.
		/// </summary>
		internal Boolean PushUnit(TreeUnit unit)
		{
			if (_units.Any(u => u.Address.SequenceEqual(unit.Address)))
				return false;

			_units.Add(unit);
			return true;
		}

		internal sealed class ModuleInfo
		{
			internal readonly Transport.Parse.BootStatus Status;
			internal Byte Number => (Byte)Status.ModuleAddress;
			internal String Description
			{
				get
				{
					// Module numbers 1 to 3 have fixed descriptions; any other number is shown as
					// unknown.
					return Number switch
					{
						1 => "Области",
						2 => "Выходы",
						3 => "Адресные шлейфы",
						_ => "*Unknown*",
					};
				}
			}

			internal Boolean IsRead { get; set; }

			internal ModuleInfo(Transport.Parse.BootStatus status)
			{
				Status = status;
				IsRead = false;
			}
		}
	}

	internal sealed class TreeUnit
	{
		internal readonly UnitAddressChain Address;
		internal readonly SubUnitConfigBase Config;

		internal TreeUnit(UnitAddressChain address, SubUnitConfigBase config)
		{
			Address = address;
			Config = config;
		}
	}
}
