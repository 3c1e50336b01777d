// Stand-in for the Modbus master that driver 013_dralariadrivermodbusslavemodule serves:
// ModbusMaster PORT [UNIT] [COUNT]. It connects to the driver's slave on 127.0.0.1:PORT (again
// after each drop, as the driver restarts its listener on a download or a settings change), keeps
// its copy of holding registers 0..COUNT-1 of slave UNIT (default 1 and 4), reads them each second
// and prints each change or exception answer. Lines typed on standard input: "write UNIT ADDRESS
// VALUE" writes a register (function 6, which the driver reports as a VALUE event), "read UNIT
// ADDRESS [COUNT]" reads registers (function 3). It runs until standard input closes.
using System.Net.Sockets;
using NModbus;

int port = int.Parse(args[0]);
byte unit = args.Length > 1 ? byte.Parse(args[1]) : (byte)1;
ushort count = args.Length > 2 ? ushort.Parse(args[2]) : (ushort)4;
var registers = new ushort?[count];
string? lastError = null;
IModbusMaster? master = null;
var gate = new SemaphoreSlim(1, 1);

async Task<T?> use<T>(Func<IModbusMaster, Task<T>> call)
{
    await gate.WaitAsync();
    try
    {
        if (master is null)
        {
            var client = new TcpClient();
            await client.ConnectAsync("127.0.0.1", port);
            master = new ModbusFactory().CreateMaster(client);
            master.Transport.ReadTimeout = master.Transport.WriteTimeout = 3000;
            master.Transport.Retries = 0;
            Console.WriteLine($"connected to 127.0.0.1:{port}");
        }
        return await call(master);
    }
    catch (SlaveException e)
    {
        report($"exception {e.SlaveExceptionCode} to function {e.FunctionCode & 0x7F}");
    }
    catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException)
    {
        report($"no link: {e.Message}");
        master?.Dispose();
        master = null;
    }
    finally
    {
        gate.Release();
    }
    return default;
}

void report(string error)
{
    if (error != lastError)
        Console.WriteLine(lastError = error);
}

_ = Task.Run(async () =>
{
    while (true)
    {
        if (count > 0 && await use(m => m.ReadHoldingRegistersAsync(unit, 0, count)) is { } values)
        {
            lastError = null;
            for (int i = 0; i < count; i++)
                if (registers[i] != values[i])
                    Console.WriteLine($"unit {unit} register {i} = {(registers[i] = values[i])}");
        }
        await Task.Delay(1000);
    }
});

while (Console.ReadLine() is { } line)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w is ["write", var u, var a, var v])
    {
        if (await use(async m => { await m.WriteSingleRegisterAsync(byte.Parse(u), ushort.Parse(a), (ushort)int.Parse(v)); return true; }))
            Console.WriteLine($"wrote {v} to unit {u} register {a}");
    }
    else if (w is ["read", var u2, var a2, ..] && await use(m => m.ReadHoldingRegistersAsync(byte.Parse(u2), ushort.Parse(a2), w.Length > 3 ? ushort.Parse(w[3]) : (ushort)1)) is { } read)
        Console.WriteLine($"unit {u2} registers from {a2}: {string.Join(' ', read)}");
}
