// Stand-in for the Orion polling core of the 056 driver (SDK Orion): XML-RPC over HTTP on 127.0.0.1.
// Usage: dotnet run --project stubs/056_RunModule -- PORT [LOGIN PASSWORD [CONSOLE_PASSWORD]]
// (login ADMINISTRATOR and password ORION by default; a console password, when given, is asked for
// the console write). Standard input raises events: "alarm D I", "restore D I" (input I of device D),
// "offline D", "online D", "key D R HEX" (a touch memory key, 16 hex digits), "card D R FACILITY CARD"
// (a Wiegand card) at reader R, "analog D I VALUE".
using static Core;

var core = new Core(args.Length > 2 ? args[1] : "ADMINISTRATOR", args.Length > 2 ? args[2] : "ORION", args.Length > 3 ? args[3] : "");
var port = await core.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 40561);
Console.WriteLine($"Orion core stand-in on http://127.0.0.1:{port}");

static byte[] wiegand(ushort facility, ushort card)
{
    byte[] code = [0x01, .. BitConverter.GetBytes(card), .. BitConverter.GetBytes(facility), 0, 0];
    byte crc = 0;
    foreach (var b in code)
        for (int i = 0, v = b; i < 8; i++, v >>= 1)
            crc = (byte)(((crc ^ v) & 1) != 0 ? (crc >> 1) ^ 0x8C : crc >> 1);
    return [.. code, crc];
}

_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
    {
        try
        {
            switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                case ["alarm", var d, var i]: core.Set(int.Parse(d), int.Parse(i), _ => Alarm); break;
                case ["restore", var d, var i]: core.Set(int.Parse(d), int.Parse(i), e => e!.Kept); break;
                case ["offline", var d]: core.Set(int.Parse(d), null, _ => NoLink); break;
                case ["online", var d]: core.Set(int.Parse(d), null, _ => Norm); break;
                case ["key", var d, var r, var hex]:
                    Console.WriteLine(core.Present(int.Parse(d), int.Parse(r), BitConverter.GetBytes(Convert.ToUInt64(hex, 16)))); break;
                case ["card", var d, var r, var f, var c]:
                    Console.WriteLine(core.Present(int.Parse(d), int.Parse(r), wiegand(ushort.Parse(f), ushort.Parse(c)))); break;
                case ["analog", var d, var i, var v]: core.SetAnalog(int.Parse(d), int.Parse(i), int.Parse(v)); break;
                default: Console.WriteLine("alarm D I | restore D I | offline D | online D | key D R HEX | card D R FACILITY CARD | analog D I VALUE"); break;
            }
        }
        catch (Exception e) when (e is FormatException or InvalidOperationException or KeyNotFoundException or OverflowException)
        {
            Console.WriteLine(e.Message);
        }
    }
});
// The core serves on when its input closes, until it is stopped (Ctrl+C).
await core.WaitForShutdownAsync();
