// The controller behind the stand-in's link: two partitions and their local partition group, detectors at
// logical addresses (the controller unit, a radio expander with its channel, three radio detectors and a
// radio relay), an output group, two users with their codes, the clock and the 4096-record event journal.
// It answers the device packets that the driver sends (controller search, memory reads, partition, device
// and output group commands, wink, set time) and exports its objects as the configuration XML the driver
// reads. The event codes it journals are its own: 0..4 partition commands (the driver's command numbers),
// 8/8r detector violated/restored, 13 detector tested, 24/24r bypass on/off, 74/74r output group
// activated/deactivated, 78/78r all relays of an output group started/stopped.
using System.Text;
using System.Xml.Linq;

namespace StrelecPanel;

public sealed class Partition(int address, string name)
{
	public int Address { get; } = address;
	public string Name { get; } = name;
	public ushort State { get; set; }
}

public sealed class Detector(ushort laddress, byte address, ushort nodeType, string name, int partition, ushort parent)
{
	public ushort LAddress { get; } = laddress;
	public byte Address { get; } = address;
	public ushort NodeType { get; } = nodeType;
	public string Name { get; } = name;
	/// <summary>Partition address (1-based), 0 for none; parent is the logical address of the unit it sits on, 0 for the segment.</summary>
	public int Partition { get; } = partition;
	public ushort Parent { get; } = parent;
	public byte State { get; set; }
	public bool Bypass { get; set; }
	public byte Led { get; set; }
}

public sealed class OutputGroup(int address, ushort relay)
{
	public int Address { get; } = address;
	public ushort Relay { get; } = relay;
	public byte State { get; set; } = 1 << AUTOMATICS_ON;
	public const int AUTOMATICS_ON = 0, ACTIVATE = 1, UPA_START = 3;
}

public sealed record User(int Number, string Code, bool Local, string Name);

public sealed class Panel(string password)
{
	public const byte Subnode = 1, Node = 1;
	public const int GUARD_ALARM = 0, FIRE_ALARM = 2, ARM = 7, PANIC = 9, VIOLATION = 3, FIRE = 4;
	public const int JOURNAL = 4096;

	private readonly object _lock = new();
	private TimeSpan _clock = TimeSpan.Zero;
	private readonly byte[][] _journal = Enumerable.Range(0, JOURNAL).Select(_ => Enumerable.Repeat((byte)0xFF, 16).ToArray()).ToArray();

	public string Password { get; } = password;
	public int Counter { get; private set; }
	public List<Partition> Partitions { get; } = [new(1, "Hall"), new(2, "Store")];
	public Dictionary<int, int[]> Groups { get; } = new() { [1] = [1, 2] };
	public List<Detector> Detectors { get; } =
	[
		new(1, 1, 76, "Controller unit", 0, 0),
		new(2, 2, 91, "Radio expander", 0, 0),
		new(3, 2, 95, "Radio channel", 0, 2),
		new(4, 1, 3, "Door", 1, 3),
		new(5, 2, 13, "Window", 1, 3),
		new(6, 3, 6, "Smoke", 2, 3),
		new(7, 4, 121, "Siren", 0, 3),
	];
	public List<OutputGroup> Outputs { get; } = [new(1, 7)];
	public List<User> Users { get; } = [new(1, "1234", true, "Guard"), new(2, "5678", false, "Operator")];
	public DateTime Now => DateTime.Now + _clock;

	public Detector? Detector(ushort laddress) => Detectors.FirstOrDefault(d => d.LAddress == laddress);

	/// <summary>A device packet from the driver (command, address type and bytes, data); the answer, or null for none.</summary>
	public (int Type, byte[] Address, byte[] Data)? Handle(byte command, int addressType, byte[] address, byte[] data)
	{
		lock (_lock)
		{
			switch (command)
			{
				case 0x03 when addressType == 2 && address[0] == Subnode:
					return (0, [Subnode, Node], []);
				case 0x09:
					return (addressType, address, readMemory(data));
				case 0x20:
					return (addressType, address, partitionCommand(data));
				case 0x21:
					deviceCommand(data[0], data[1], (ushort)(data[2] | data[3] << 8));
					return (addressType, address, [0]);
				case 0x23:
					return (addressType, address, outputCommand(data));
				case 0x0D:
					Console.WriteLine($"Wink {address[0]}.{address[1]}");
					return (addressType, address, []);
				case 0x0E:
					_clock = new DateTime(2000 + data[0], data[1] + 1, data[2] + 1, data[3], data[4], data[5]) - DateTime.Now;
					Console.WriteLine($"Clock set to {Now:yyyy-MM-dd HH:mm:ss}");
					return (addressType, address, []);
				default:
					return null;
			}
		}
	}

	public void Violate(Detector detector, bool on)
	{
		lock (_lock)
		{
			detector.State = (byte)(on ? detector.State | 1 << VIOLATION : detector.State & ~(1 << VIOLATION));
			var partition = Partitions.FirstOrDefault(p => p.Address == detector.Partition);
			if (on && partition != null && (partition.State & 1 << ARM) != 0 && !detector.Bypass)
				partition.State |= 1 << GUARD_ALARM;
			journalDetector(8, !on, detector);
		}
	}

	/// <summary>Each item is 4 bytes (ROM flag, 0, external flag, 21-bit address, 00, size - 1) and is answered by itself and its bytes.</summary>
	private byte[] readMemory(byte[] items)
	{
		var answer = new List<byte>();
		for (int i = 0; i + 4 <= items.Length; i += 4)
		{
			bool rom = (items[i] & 0x80) != 0, external = (items[i] & 0x20) != 0;
			int address = (items[i] & 0x1F) << 16 | items[i + 1] << 8 | items[i + 2], size = (items[i + 3] & 0x3F) + 1;
			answer.AddRange(items.Skip(i).Take(4));
			for (int a = address; a < address + size; a++)
				answer.Add(read(rom, external, a));
		}
		return [.. answer];
	}

	private byte read(bool rom, bool external, int a)
	{
		if (rom && external) return _journal[a / 16 % JOURNAL][a % 16];
		if (external) return a % 5 == 0 ? Detector((ushort)(a / 5))?.State ?? 0 : (byte)0;
		if (a is 3 or 4) return (byte)(a == 3 ? Counter : Counter >> 8);
		// Partition states as 14 bit planes of 64 bytes, one bit a partition; output group states as 6
		// planes of 8 bytes, the first at 5 and the others from 2176.
		if (a >= 512 && a < 512 + 14 * 64)
			return bits(Partitions.Select(p => (p.Address - 1, (p.State >> (a - 512) / 64 & 1) == 1)), (a - 512) % 64);
		if (a >= 5 && a < 13)
			return bits(Outputs.Select(o => (o.Address - 1, (o.State & 1) == 1)), a - 5);
		if (a >= 2176 && a < 2216)
			return bits(Outputs.Select(o => (o.Address - 1, (o.State >> 1 + (a - 2176) / 8 & 1) == 1)), (a - 2176) % 8);
		return 0;
	}

	private static byte bits(IEnumerable<(int Index, bool Set)> items, int offset) =>
		(byte)items.Where(x => x.Set && x.Index / 8 == offset).Aggregate(0, (b, x) => b | 1 << x.Index % 8);

	/// <summary>
	/// First byte: 1, code length (3 bits), group flag, command (3 bits); then the partition (or local
	/// group) numbers from 0 as two bytes each, the user's number and the code's digits. The answer's high
	/// nibble is the error: 1 wrong code, 3 partition violated; GetState (5) adds two state bytes a partition.
	/// </summary>
	private byte[] partitionCommand(byte[] data)
	{
		int codeLength = data[0] >> 4 & 7, command = data[0] & 7, count = (data.Length - 3 - codeLength) / 2;
		bool isGroup = (data[0] & 0x08) != 0;
		var numbers = Enumerable.Range(0, count).Select(i => data[1 + 2 * i] | data[2 + 2 * i] << 8).ToList();
		var user = checkUser(data, 1 + 2 * count, codeLength);
		if (user == null)
			return [1 << 4];
		var partitions = numbers.SelectMany(n => isGroup ? Groups.GetValueOrDefault(n + 1, []) : [n + 1])
			.Select(a => Partitions.FirstOrDefault(p => p.Address == a)).OfType<Partition>().Distinct().ToList();
		if (command == 5)
			return [0, .. partitions.SelectMany(p => new[] { (byte)p.State, (byte)(p.State >> 8) })];
		if (command is 0 or 3 && partitions.Any(p => Detectors.Any(d => d.Partition == p.Address && !d.Bypass && (d.State & 1 << VIOLATION) != 0)))
			return [3 << 4];
		foreach (var p in partitions)
		{
			const ushort alarms = 1 << GUARD_ALARM | 1 << FIRE_ALARM | 1 << PANIC;
			p.State = command switch
			{
				0 or 3 => (ushort)(p.State & ~alarms | 1 << ARM),
				1 => (ushort)(p.State & ~(1 << ARM | 1 << GUARD_ALARM)),
				2 => (ushort)(p.State & ~alarms),
				4 => (ushort)(p.State & ~(1 << ARM) | 1 << PANIC),
				_ => p.State
			};
			journalUser((byte)command, false, user, p.Address - 1);
		}
		return [0];
	}

	/// <summary>Command, parameter and the logical address: 0 bypass (parameter 0 on, 1 off), 2 test, 3 LED (1 red, 2 green), 4 reset.</summary>
	private void deviceCommand(byte command, byte parameter, ushort laddress)
	{
		if (Detector(laddress) is not { } detector)
			return;
		switch (command)
		{
			case 0:
				detector.Bypass = parameter == 0;
				journalDetector(24, !detector.Bypass, detector);
				break;
			case 2:
				journalDetector(13, false, detector);
				break;
			case 3:
				detector.Led = parameter;
				break;
			case 4 when (detector.State & (1 << VIOLATION | 1 << FIRE)) != 0:
				detector.State = (byte)(detector.State & ~(1 << VIOLATION | 1 << FIRE));
				journalDetector(8, true, detector);
				break;
		}
	}

	/// <summary>As the partition command, with one byte an output group number: 0 deactivate, 1 activate, 2 stop and 3 start all relays.</summary>
	private byte[] outputCommand(byte[] data)
	{
		int codeLength = data[0] >> 4 & 7, command = data[0] & 7, count = data.Length - 3 - codeLength;
		var user = checkUser(data, 1 + count, codeLength);
		if (user == null)
			return [1 << 4];
		foreach (var output in data.Skip(1).Take(count).Select(n => Outputs.FirstOrDefault(o => o.Address == n + 1)).OfType<OutputGroup>())
		{
			int bit = command < 2 ? OutputGroup.ACTIVATE : OutputGroup.UPA_START;
			bool on = command % 2 == 1;
			output.State = (byte)(on ? output.State | 1 << bit : output.State & ~(1 << bit));
			journalUser((byte)(command < 2 ? 74 : 78), !on, user, output.Address - 1);
		}
		return [0];
	}

	private User? checkUser(byte[] data, int offset, int codeLength)
	{
		int number = data[offset] | data[offset + 1] << 8;
		string code = string.Concat(data.Skip(offset + 2).Take(codeLength).Select(d => (char)('0' + d)));
		return Users.FirstOrDefault(u => u.Number == number && u.Code == code);
	}

	private void journalDetector(byte code, bool restore, Detector detector) =>
		journal(code, restore, (byte)(detector.LAddress >> 8 & 0x0F), (byte)detector.LAddress, detector.Address, Math.Max(detector.Partition - 1, 0), (byte)detector.NodeType);

	private void journalUser(byte code, bool restore, User user, int partition) =>
		journal(code, restore, (byte)((user.Local ? 0x80 : 0) | user.Number >> 8 & 0x7F), (byte)user.Number, Node, partition, 0);

	/// <summary>
	/// A 16-byte record: year in the decade and month - 1, day - 1 and hour, minute, the normal-event flag
	/// (clear for a restore) and second, the code, two bytes of logical address or user, the device's
	/// address (7 bits) with the partition number from 0 (9 bits), the device type.
	/// </summary>
	private void journal(byte code, bool restore, byte b5, byte b6, byte device, int partition, byte type)
	{
		var t = Now;
		_journal[Counter] =
		[
			(byte)(t.Year % 10 << 4 | t.Month - 1), (byte)((t.Day - 1) << 3 | t.Hour >> 2), (byte)((t.Hour & 3) << 6 | t.Minute),
			(byte)((restore ? 0 : 0x80) | t.Second), code, b5, b6, (byte)(device << 1 | partition >> 8 & 1), (byte)partition, type,
			0, 0, 0, 0, 0, 0
		];
		Console.WriteLine($"Event {Counter}: {code}{(restore ? "r" : "")}");
		Counter = (Counter + 1) % JOURNAL;
	}

	public string List()
	{
		lock (_lock)
		{
			var text = new StringBuilder();
			foreach (var p in Partitions) text.AppendLine($"partition {p.Address} {p.Name}: state 0x{p.State:X4}");
			foreach (var d in Detectors) text.AppendLine($"detector {d.LAddress} {d.Name}: state 0x{d.State:X2}{(d.Bypass ? ", bypassed" : "")}, LED {d.Led}");
			foreach (var o in Outputs) text.AppendLine($"output group {o.Address}: state 0x{o.State:X2}");
			text.AppendLine($"clock {Now:yyyy-MM-dd HH:mm:ss}, next event {Counter}");
			return text.ToString();
		}
	}

	/// <summary>The configuration as the exported XML: flat elements, each under its parent's Id.</summary>
	public string ExportConfiguration()
	{
		static Guid id(int n) => new(n, 0, 0, new byte[8]);
		int detectorId(ushort laddress) => 100 + laddress;
		int partitionId(int address) => 10 + address;
		XElement element(int n, int parent, ushort nodeType, object address, params object[] content) =>
			new("Element", new XAttribute("Id", id(n)), new XAttribute("ParentId", parent == 0 ? Guid.Empty : id(parent)),
				new XAttribute("NodeType", nodeType), new XAttribute("Address", address), content);
		static IEnumerable<XElement> links(IEnumerable<int> ids) => ids.Select(n => new XElement("LinkedElement", id(n)));
		var root = new XElement("Elements", new XAttribute("Version", 1),
			element(1, 0, 101, 1),
			element(2, 1, 107, 2, new XAttribute("Login", "Operator")),
			element(3, 1, 113, 1, links([5])),
			element(4, 1, 102, Subnode),
			element(5, 4, 105, 1, links(Groups[1].Select(partitionId))),
			element(6, 4, 108, 1, new XAttribute("Login", "Guard")),
			element(7, 4, 106, 1, links(Outputs.Select(o => detectorId(o.Relay)))));
		foreach (var p in Partitions)
			root.Add(element(partitionId(p.Address), 4, 104, p.Address, new XAttribute("Description", p.Name),
				links(Detectors.Where(d => d.Partition == p.Address).Select(d => detectorId(d.LAddress)))));
		foreach (var d in Detectors)
			root.Add(element(detectorId(d.LAddress), d.Parent == 0 ? 4 : detectorId(d.Parent), d.NodeType, d.Address,
				new XAttribute("LAddress", d.LAddress), new XAttribute("Description", d.Name)));
		return new XDocument(new XDeclaration("1.0", "utf-8", null), root).ToString();
	}
}
