using DRAREREX.Misc;
using JSonObjects;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SharpUtils.Synchronization;
using Transport;
using Transport.Parse;

namespace RunModule;

/// <summary>
/// Root of a panel's tree: holds the link to the panel (TCP, or a serial port named by
/// channel_itf), reads the panel's configuration into units and hands each received packet to the
/// unit it addresses.
/// </summary>
internal sealed class Channel : RubiconTreeBase, IChannel
{
	private const byte SUBSCRIBE_COOCKIE = 0x5A;
	private const byte STATES_COOCKIE = 0x6A;
	private const int SERIAL_BAUDRATE = 115200;

	private readonly ILoggerFactory _loggerFactory;
	private readonly List<Module> _subscribers = new();
	private TransportR? _transport;

	internal new ILogger Log { get; }
	internal new Schema Schema { get; }

	public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Root;

	internal Channel(Msg message, ILoggerFactory loggerFactory, Schema schema) : base(message)
	{
		_loggerFactory = loggerFactory;
		Log = loggerFactory.CreateLogger<Channel>();
		Schema = schema;
	}

	/// <summary>
	/// "ETH" (or no value) is the TCP link to channel_eth_ip:channel_eth_port; any other value names
	/// a serial port.
	/// </summary>
	private bool isEthernet => DrarerexParams.GetParam("channel_itf") is var itf && (itf == string.Empty || itf.Equals("ETH", StringComparison.OrdinalIgnoreCase));

	/// <summary>
	/// The configuration is cfg_json when the channel holds one, otherwise it is read from the panel
	/// over a link of its own while the channel's link is released. The result is the messages that
	/// bring the tree in step with it.
	/// </summary>
	internal async Task<IEnumerable<Msg>> LoadConfigAsync(CancellationToken token)
	{
		var cfg = DrarerexParams.GetParam("cfg_json");
		SubSystem? system;
		if (!string.IsNullOrWhiteSpace(cfg))
		{
			system = JsonConvert.DeserializeObject<SubSystem>(cfg);
		}
		else
		{
			Release();
			var reader = new DevTreeReader(sendSystemMessage, _loggerFactory);
			var boxes = isEthernet
				? await reader.Read(DrarerexParams.GetParam("channel_eth_ip"), DrarerexParams.GetParamAsInt32("channel_eth_port"), DrarerexParams.GetParam("channel_eth_local_ip"), token)
				: await reader.Read(DrarerexParams.GetParam("channel_itf"), SERIAL_BAUDRATE, token);
			system = boxes == null ? null : createSystem(boxes);
		}
		if (system == null)
			throw new InvalidOperationException($"rbcr: the configuration of {Name} is not read");

		var root = RubiconSyncElement.Create(new RootElement(system), new Dictionary<UnitAddressChain, Element>(), Log);
		return TreeSync<RubiconTreeBase, Element>.Sync(Element.CreateTypeTree(), this, root, SyncFlags.Full);
	}

	/// <summary>
	/// Boxes hold the modules (the units read with no sub-unit chain); every unit holds its nearest
	/// children, grouped by their local type and named from the schema.
	/// </summary>
	private SubSystem createSystem(IReadOnlyDictionary<byte, List<DevTreeReader.TreeUnit>> boxes) => new()
	{
		Boxes = [new TypedSubUnits("_Box", 0, boxes.Select(b => new SubUnit("_Box", 0, b.Key,
			[new TypedSubUnits("_Module", 0, b.Value.Where(u => u.Address.IDChain.Count == 0).Select(m => createSubUnit(m.Address.Module, m, b.Value)))])))]
	};

	private SubUnit createSubUnit(uint number, DevTreeReader.TreeUnit unit, List<DevTreeReader.TreeUnit> units)
	{
		var type = Schema.Data.unitTypes.FirstOrDefault(t => t.number == unit.Address.UnitType);
		var children = units.Where(u => u.Address.IsNearestChildOf(unit.Address)).GroupBy(u => u.Address.ID.LocalType)
			.Select(g => new TypedSubUnits(type?.subUnits?.FirstOrDefault(s => s.LocalNumber == g.Key)?.name ?? $"{g.Key}", (int)g.Key,
				g.Select(u => createSubUnit(u.Address.ID.LocalNumber, u, units))));
		return new SubUnit(type?.name ?? $"{unit.Address.UnitType}", unit.Address.UnitType, number, children)
		{
			Configuration = new SubUnit.Config { AreaNum = unit.Config.AreaNumber ?? 0, LinkedUnitID = unit.Config.LinkedUnitID }
		};
	}

	internal void ResetTransport()
	{
		string? error;
		if (isEthernet)
		{
			var ethernet = new EthernetTransportR(_loggerFactory.CreateLogger<EthernetTransportR>());
			_transport = ethernet.Init(DrarerexParams.GetParam("channel_eth_ip"), DrarerexParams.GetParamAsInt32("channel_eth_port"), DrarerexParams.GetParam("channel_eth_local_ip"), out error) ? ethernet : null;
		}
		else
		{
			var serial = new SerialTransportR(_loggerFactory.CreateLogger<SerialTransportR>());
			_transport = serial.Init(DrarerexParams.GetParam("channel_itf"), SERIAL_BAUDRATE, out error) ? serial : null;
		}
		if (_transport == null)
		{
			Log.LogWarning((int)CookieRange.RBCR, "rbcr. Channel {id}: {error}", CoreId, error);
			sendSystemMessage(error!);
			return;
		}
		_transport.OnChannelLink += onChannelLink;
		_transport.PacketsReceived += onPacketsReceived;
		_transport.Start();
	}

	/// <summary>
	/// New link settings take the channel's link to where they point.
	/// </summary>
	protected override void onSetParams(Msg oldParams)
	{
		if (new[] { "channel_itf", "channel_eth_ip", "channel_eth_port", "channel_eth_local_ip" }.Any(p => oldParams.GetParam(p) != DrarerexParams.GetParam(p)))
		{
			Release();
			ResetTransport();
		}
	}

	public override void Release()
	{
		if (_transport == null)
			return;
		_transport.OnChannelLink -= onChannelLink;
		_transport.PacketsReceived -= onPacketsReceived;
		_transport.Dispose();
		_transport = null;
	}

	public void Push(PacketR packet) => _transport?.Push(packet);
	public void Push(IEnumerable<PacketR> packets) => _transport?.Push(packets);

	/// <summary>
	/// A subscribed module gets the panel's events; it is subscribed at once when the link is up and
	/// again each time the link opens.
	/// </summary>
	public void AddSubscriber(Module module)
	{
		if (!_subscribers.Contains(module))
			_subscribers.Add(module);
		subscribe(module, ModuleSubscribe.Modes.RestartWithInfoAndStatus);
	}

	public void RemoveSubscriber(Module module)
	{
		if (_subscribers.Remove(module))
			subscribe(module, ModuleSubscribe.Modes.Unsubscribe);
	}

	private void subscribe(Module module, ModuleSubscribe.Modes mode) => Push(PacketR.Create(module.Address, new ModuleSubscribe(mode).Build(), SUBSCRIBE_COOCKIE));

	private void requestStates(Module module, int suid) => Push(PacketR.Create(module.Address, new GetStateData(suid).Build(), STATES_COOCKIE));

	/// <summary>
	/// When the link opens, the subscribers are subscribed and every module is asked for its units'
	/// states; when it is lost, the modules report it and the units go back to their reset state.
	/// </summary>
	private void onChannelLink(object? sender, ChannelLinkArgs e)
	{
		Log.LogDebug((int)CookieRange.RBCR, "rbcr. Channel {channel}: link {opened}. {info} {ex}", e.ChannelName, e.IsOpened, e.Info, e.Ex?.Message);
		var modules = FindAllChildren<Module>();
		foreach (var module in modules)
			module.ProcessChannelLink(e.IsOpened);
		if (e.IsOpened)
		{
			ChangeState("NON_STATEFUL");
			foreach (var module in _subscribers)
				subscribe(module, ModuleSubscribe.Modes.RestartWithInfoAndStatus);
			foreach (var module in modules)
				requestStates(module, 0);
		}
		else
		{
			ChangeState("DISCONNECTED");
			FindAllChildren<RubiconTreeBase>().ForEach(u => u.ResetState());
		}
	}

	/// <summary>
	/// A states pack goes to the module it comes from, which is asked for the next pack until the
	/// panel marks one finished; any other packet goes to the unit whose address it carries.
	/// </summary>
	private void onPacketsReceived(object? sender, PacketsReceivedArgs e)
	{
		foreach (var packet in e.Packets)
		{
			try
			{
				var unit = FindFirstChild<SubUnitObject>(u => u.Address != null && u.Address.Box == packet.Address.Box
					&& u.Address.Module == packet.Address.Module && u.Address.SequenceEqual(packet.Address));
				if (packet.HeaderTo.Cookie == STATES_COOCKIE && unit is Module module)
				{
					var states = packet.GetProtoStruct<GetStateData>();
					if (states?.SuidResponse == null || states.Statuses == null)
						continue;
					var start = new UnitID((ulong)states.SuidResponse.Value);
					module.ProcessUnistatesPack(start, states.Statuses);
					if (states.Finished != true)
						requestStates(module, (int)new UnitID(start.LocalNumber + (uint)states.Statuses.Count, start.LocalType).VarIntID.Digital);
				}
				else if (unit != null)
				{
					unit.ProcessPacket(packet);
				}
				else
				{
					Log.LogDebug((int)CookieRange.RBCR, "rbcr. Channel {id}: no unit for {packet}", CoreId, packet.ToString(Schema));
				}
			}
			catch (Exception ex)
			{
				Log.LogDebug((int)CookieRange.RBCR, "rbcr. Channel {id}: packet {packet} failed: {error}", CoreId, packet.ToString(Schema), ex.Message);
			}
		}
	}
}
