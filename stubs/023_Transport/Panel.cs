// Stand-in for the fire panel that the driver 023_Transport reaches over TCP: one box (number 1) of
// three modules (1 areas, links and UPS with the event logger; 2 outputs; 3 addressed loops) and
// their units. Each unit keeps its unified state; commands change it, and every change, command and
// event is written to the logger's journal, which the driver reads record by record.
namespace RbcrPanel;

public sealed class Unit(string name, byte module, byte type, Unit? parent, uint localType, uint number)
{
	public string Name { get; } = name;
	public byte Module { get; } = module;
	public byte Type { get; } = type;
	public Unit? Parent { get; } = parent;
	public uint LocalType { get; } = localType;
	public uint Number { get; } = number;
	public int State { get; set; } = 1;
	public int? Area { get; init; }
	public Unit? Linked { get; init; }

	/// <summary>The sub-unit ids from the module down to this unit (none for a module).</summary>
	public IEnumerable<ulong> Chain => Parent == null ? [] : Parent.Chain.Append(Protocol.UnitId(Number, LocalType));

	/// <summary>The unit's address as the driver writes it: the ids, a zero and the unit type.</summary>
	public byte[] Address => [.. Chain.SelectMany(id => Protocol.Varint(id)), 0, Type];
}

public sealed class Panel
{
	public const byte Box = 1;
	public const int Firmware = 0x0105;

	public List<Unit> Units { get; } = [];
	/// <summary>The logger's records, each an event frame; record N is Journal[N - 1].</summary>
	public List<byte[]> Journal { get; } = [];
	/// <summary>Raised after a change: the unit whose state changed, or null when only the journal grew.</summary>
	public event Action<Unit?>? Changed;

	public Panel()
	{
		var m1 = add("m1", 1, 0x02, null, 0, 1);
		var m2 = add("m2", 2, 0x03, null, 0, 2);
		var m3 = add("m3", 3, 0x04, null, 0, 3);
		add("logger", 1, 0x15, m1, 2, 1);
		add("ring", 1, 0x0d, m1, 0, 1);
		add("area1", 1, 0x16, m1, 3, 1);
		add("area2", 1, 0x16, m1, 3, 2);
		add("areaext3", 1, 0x17, m1, 3, 3);
		var ups = add("ups", 1, 0x07, m1, 1, 1);
		add("battery", 1, 0x06, ups, 0, 1);
		add("power", 1, 0x05, ups, 1, 1);
		var out1 = add("out1", 2, 0x08, m2, 0, 1);
		add("out2", 2, 0x08, m2, 0, 2);
		add("tamper", 2, 0x2d, m2, 1, 1);
		var bism = add("bism", 2, 0x2a, m2, 4, 1);
		var bism1 = add("bism1", 2, 0x2b, bism, 1, 1);
		add("led", 2, 0x2c, bism1, 0, 1);
		var loop = add("loop1", 3, 0x09, m3, 0, 1);
		var ir = add("ir1", 3, 0x0c, loop, 0, 1);
		add("iso", 3, 0x20, ir, 0, 1);
		add("irtamper", 3, 0x2d, ir, 1, 1);
		var ar = add("ar2", 3, 0x0e, loop, 0, 2);
		add("ati3", 3, 0x1b, loop, 0, 3);
		var ism = add("ism4", 3, 0x19, loop, 0, 4);
		var relay = add("ismrelay", 3, 0x13, ism, 2, 1);
		var input = add("ismin", 3, 0x10, ism, 3, 1);
		Units.Add(new Unit("sensorlink1", 1, 0x22, m1, 5, 1) { Area = 1, Linked = ir });
		Units.Add(new Unit("mcplink2", 1, 0x23, m1, 5, 2) { Area = 2, Linked = ar });
		Units.Add(new Unit("endcap3", 1, 0x3c, m1, 5, 3) { Linked = input });
		Units.Add(new Unit("relaylink1", 1, 0x25, m1, 6, 1) { Linked = relay });
		Units.Add(new Unit("annunciator2", 1, 0x39, m1, 6, 2) { Linked = out1 });
	}

	private Unit add(string name, byte module, byte type, Unit? parent, uint localType, uint number)
	{
		var unit = new Unit(name, module, type, parent, localType, number);
		Units.Add(unit);
		return unit;
	}

	public Unit? this[string name] => Units.FirstOrDefault(u => u.Name == name);

	public IEnumerable<Unit> Modules => Units.Where(u => u.Parent == null);

	public void SetState(Unit unit, int state)
	{
		lock (this)
		{
			unit.State = state;
			record(unit, Protocol.Message(1, Protocol.Int(11, state)));
		}
		Changed?.Invoke(unit);
	}

	public void Event(Unit unit, int code, int? param = null)
	{
		lock (this)
			record(unit, Protocol.Message(6, [Protocol.Int(1, code), .. param is { } p ? [Protocol.Int(6, p)] : Array.Empty<byte[]>()]));
		Changed?.Invoke(null);
	}

	/// <summary>
	/// Reset (1) and enable (3) give the normal state, disable (2) the disabled one, output on (14)
	/// and off (15) switch it; every command is journalled as executed.
	/// </summary>
	public void Command(Unit unit, int code)
	{
		lock (this)
			record(unit, Protocol.Message(3, Protocol.Int(1, code)));
		var state = code switch { 1 or 3 => 1, 2 => 3, 14 => 12, 15 => 11, _ => -1 };
		if (state >= 0)
			SetState(unit, state);
		else
			Changed?.Invoke(null);
	}

	/// <summary>An event frame: length, event category, box, module, the unit's address, the message.</summary>
	private void record(Unit unit, byte[] message)
	{
		byte[] body = [18, Box, unit.Module, .. unit.Address, .. message];
		Journal.Add([(byte)body.Length, .. body]);
	}
}
