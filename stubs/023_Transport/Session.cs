// One TCP connection to the panel stand-in: answers the driver's requests (boot statuses, module
// configuration, subscriptions, unit states, module info, commands, logger records) and, for the
// modules the connection subscribed, pushes unit statuses, the logger's last index and a module
// status every three seconds.
namespace RbcrPanel;

public sealed class Session(Panel panel, Stream stream, TextWriter? log = null)
{
	private const byte SUBSCRIBE = 0x5A, STATES = 0x6A, RECORDS = 238, ADDRESS = 0x40, BOX_BOOT = 0x42;
	private static readonly DateTime _epoch = new(2000, 1, 1);
	private readonly HashSet<byte> _subscribed = [];
	private readonly SemaphoreSlim _write = new(1, 1);

	public async Task RunAsync(CancellationToken token = default)
	{
		panel.Changed += onChanged;
		using var stop = CancellationTokenSource.CreateLinkedTokenSource(token);
		_ = heartbeatAsync(stop.Token);
		try
		{
			var buffer = new List<byte>();
			var chunk = new byte[4096];
			int read;
			while ((read = await stream.ReadAsync(chunk, token)) > 0)
			{
				buffer.AddRange(chunk.Take(read));
				foreach (var frame in Protocol.Parse(buffer).ToList())
					await handleAsync(frame);
			}
		}
		catch (Exception ex) when (ex is IOException or OperationCanceledException or ObjectDisposedException) { }
		finally
		{
			panel.Changed -= onChanged;
			stop.Cancel();
		}
	}

	private async Task heartbeatAsync(CancellationToken token)
	{
		using var timer = new PeriodicTimer(TimeSpan.FromSeconds(3));
		try
		{
			while (await timer.WaitForNextTickAsync(token))
				foreach (var module in panel.Modules.Where(m => _subscribed.Contains(m.Module)).ToList())
					await sendAsync(SUBSCRIBE, module, Protocol.Message(1, Protocol.Int(11, module.State)));
		}
		catch (Exception) { }
	}

	private Task sendAsync(byte cookie, Unit unit, byte[] message) =>
		sendAsync(new Frame(cookie, Protocol.UnitCategory, Panel.Box, unit.Module, [.. unit.Address, .. message]));

	private async Task sendAsync(Frame frame)
	{
		await _write.WaitAsync();
		try { await stream.WriteAsync(Protocol.Build(frame)); }
		finally { _write.Release(); }
	}

	private async void onChanged(Unit? unit)
	{
		try
		{
			if (unit != null && _subscribed.Contains(unit.Module))
				await sendAsync(SUBSCRIBE, unit, Protocol.Message(1, Protocol.Int(11, unit.State)));
			if (_subscribed.Contains(1) && panel["logger"] is { } logger)
				await sendAsync(SUBSCRIBE, logger, Protocol.Message(1, Protocol.Int(10, panel.Journal.Count)));
		}
		catch (Exception) { }
	}

	private async Task handleAsync(Frame frame)
	{
		if (frame.Category == Protocol.Boot)
		{
			// Box boot with cookie 0x40 teaches the driver its own box and module; the all-boot
			// broadcast with 0x42 is answered with every module's boot status.
			if (frame.Cookie == ADDRESS)
				await sendAsync(new Frame(ADDRESS, Protocol.Boot, 0xFF, 0xFF, Protocol.Message(1, Protocol.Int(8, Panel.Box), Protocol.Int(9, 1))));
			else if (frame.Cookie == BOX_BOOT)
				foreach (var m in panel.Modules)
					await sendAsync(new Frame(BOX_BOOT, Protocol.Boot, Panel.Box, m.Module, Protocol.Message(1,
						Protocol.Int(6, 1), Protocol.Int(7, 3), Protocol.Int(8, Panel.Box), Protocol.Int(9, m.Module),
						Protocol.Int(10, 2), Protocol.Int(11, 1), Protocol.Int(12, panel.Journal.Count))));
			return;
		}
		if (frame.Box != Panel.Box && frame.Box != 0)
			return;
		var index = 0;
		var chain = new List<ulong>();
		for (ulong id; index < frame.Message.Length && (id = Protocol.ReadVarint(frame.Message, ref index)) != 0;)
			chain.Add(id);
		if (index >= frame.Message.Length)
			return;
		var type = frame.Message[index++];
		var (number, fields) = Protocol.ReadMessage(frame.Message, index);
		var module = panel.Modules.FirstOrDefault(m => m.Module == frame.Module);
		var unit = chain.Count == 0 ? module : panel.Units.FirstOrDefault(u => u.Module == frame.Module && u.Type == type && u.Chain.SequenceEqual(chain));
		if (module == null || unit == null)
			return;
		var value = fields.GetValueOrDefault(1) is ulong v ? (int)v : 0;
		switch (number)
		{
			case 11:
				log?.WriteLine($"subscribe {value} to module {module.Module}");
				if (value == 4)
					_subscribed.Remove(module.Module);
				else if (value == 6)
					await sendConfigurationAsync(module);
				else
				{
					_subscribed.Add(module.Module);
					await sendAsync(SUBSCRIBE, module, Protocol.Message(5, Protocol.Int(4, Panel.Firmware)));
					foreach (var u in panel.Units.Where(u => u.Module == module.Module).ToList())
						await sendAsync(SUBSCRIBE, u, u.Type == 0x15 ? Protocol.Message(1, Protocol.Int(10, panel.Journal.Count)) : Protocol.Message(1, Protocol.Int(11, u.State)));
				}
				break;
			case 5:
				await sendAsync(frame.Cookie, module, Protocol.Message(5, Protocol.Int(4, Panel.Firmware)));
				break;
			case 27:
				await sendStatesAsync(module, Protocol.SplitId((ulong)value));
				break;
			case 3:
				log?.WriteLine($"command {value} to {unit.Name}");
				panel.Command(unit, value);
				break;
			case 7:
				// Every record is stamped with the time it is sent, because the journal here keeps
				// only each record's bytes; a real logger keeps each record's own time.
				if (value >= 1 && value <= panel.Journal.Count)
					await sendAsync(RECORDS, unit, Protocol.Message(7, Protocol.Int(1, value), Protocol.Int(2, value),
						Protocol.Int(3, (long)(DateTime.Now - _epoch).TotalSeconds), Protocol.Bytes(4, panel.Journal[value - 1])));
				break;
		}
	}

	/// <summary>The module and each of its units with its area and linked unit, then the module's status.</summary>
	private async Task sendConfigurationAsync(Unit module)
	{
		foreach (var u in panel.Units.Where(u => u.Module == module.Module).ToList())
		{
			List<byte[]> config = [];
			if (u.Area is { } area)
				config.Add(Protocol.Int(5, area));
			if (u.Linked is { } linked)
				config.Add(Protocol.Bytes(6, [Panel.Box, linked.Module, .. linked.Address]));
			await sendAsync(SUBSCRIBE, u, Protocol.Message(2, [.. config]));
		}
		await sendAsync(SUBSCRIBE, module, Protocol.Message(1, Protocol.Int(11, module.State)));
	}

	/// <summary>
	/// The states of the module's direct units from the requested id on: one run of numbers of one
	/// local type (0 where no unit has the number), finished when no later local type follows.
	/// </summary>
	private async Task sendStatesAsync(Unit module, (uint Number, uint Type) from)
	{
		var units = panel.Units.Where(u => u.Parent == module).OrderBy(u => u.LocalType).ThenBy(u => u.Number).ToList();
		var first = units.FirstOrDefault(u => u.LocalType > from.Type || (u.LocalType == from.Type && u.Number >= from.Number));
		if (first == null)
		{
			await sendAsync(STATES, module, Protocol.Message(27, Protocol.Int(4, 1)));
			return;
		}
		var run = units.Where(u => u.LocalType == first.LocalType).ToList();
		byte[] states = [.. Enumerable.Range((int)first.Number, (int)run.Max(u => u.Number) - (int)first.Number + 1)
			.Select(n => (byte)(run.FirstOrDefault(u => u.Number == n)?.State ?? 0))];
		var finished = !units.Any(u => u.LocalType > first.LocalType);
		await sendAsync(STATES, module, Protocol.Message(27, Protocol.Int(3, (long)Protocol.UnitId(first.Number, first.LocalType)),
			Protocol.Bytes(2, states), Protocol.Int(4, finished ? 1 : 0)));
	}
}
