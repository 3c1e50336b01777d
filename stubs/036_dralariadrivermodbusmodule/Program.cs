// Stand-in for a Modbus slave device: ModbusSlave PORT [SLAVES] [SIZE] (defaults 1 slave, 16 of
// each table) on 127.0.0.1, TCP and UDP. Lines typed on standard input set a value, which the
// driver's polling reports: "coil S A 0|1", "discrete S A 0|1", "input S A VALUE", "holding S A
// VALUE" (slave S, address A); "show S" prints the tables of slave S. It runs until it is stopped.
using ModbusSlave;

var device = new ModbusDevice(int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 1, args.Length > 2 ? int.Parse(args[2]) : 16);
device.Written += (slave, table, address, values) => Console.WriteLine($"slave {slave} {table} from {address} written: {values}");
var run = device.Run(CancellationToken.None);
Console.WriteLine($"Modbus slave stand-in on 127.0.0.1:{device.Port} (TCP and UDP)");
while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (w is [var table, var s, var a, var v])
            device.Set(byte.Parse(s), table, int.Parse(a), int.Parse(v));
        else if (w is ["show", var s2] && device.Slaves[byte.Parse(s2)] is { } slave)
            Console.WriteLine($"coils {string.Join(' ', slave.Coils.Select(b => b ? 1 : 0))}\ndiscrete {string.Join(' ', slave.DiscreteInputs.Select(b => b ? 1 : 0))}\n" +
                $"input {string.Join(' ', slave.InputRegisters)}\nholding {string.Join(' ', slave.HoldingRegisters)}");
    }
    catch (Exception e) when (e is FormatException or ArgumentException or KeyNotFoundException or IndexOutOfRangeException)
    {
        Console.WriteLine(e.Message);
    }
}
await run;
