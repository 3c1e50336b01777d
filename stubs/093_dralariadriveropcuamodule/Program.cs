// Stand-in for an OPC UA server (see 093_dralariadriveropcuamodule.csproj).
// Usage: dotnet run --project stubs/093_dralariadriveropcuamodule -- PORT [USER PASSWORD]
// Input: set NODE VALUE | status NODE good|uncertain|bad | event OBJECT MESSAGE... | list
// (NODE is a node id, or its name after "ns=2;s=", e.g. Plant.Temperature).
using OpcUaServer;

var port = args.Length > 0 ? int.Parse(args[0]) : 48400;
var server = new AddressSpaceServer(port, args.Length > 2 ? args[1] : null, args.Length > 2 ? args[2] : null);
using var cts = new CancellationTokenSource();
var run = server.Run(cts.Token);
Console.WriteLine($"OPC UA server stand-in on opc.tcp://127.0.0.1:{server.Port}");
foreach (var line in server.List()) Console.WriteLine(line);
while (Console.ReadLine() is { } input)
{
    var words = input.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words)
        {
            case ["set", var node, var value]: server.Set(node, value); break;
            case ["status", var node, var status]: server.SetStatus(node, status); break;
            case ["event", var node, var message]: server.Raise(node, message); break;
            case ["list"]: foreach (var line in server.List()) Console.WriteLine(line); break;
            case []: break;
            default: Console.WriteLine("set NODE VALUE | status NODE good|uncertain|bad | event OBJECT MESSAGE | list"); break;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine(ex.Message);
    }
}
// Without console input (started in the background) the stand-in serves until it is stopped.
await run;
