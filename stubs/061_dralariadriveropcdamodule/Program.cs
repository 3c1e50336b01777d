// Stand-in for the OPC DA servers of a host (see 061_dralariadriveropcdamodule.csproj).
// Usage: dotnet run --project stubs/061_dralariadriveropcdamodule -- PORT
// Input: set SERVER ITEM VALUE | quality SERVER ITEM Q | shutdown [REASON] | list
var host = new OpcDaHost.OpcDaHost(args.Length > 0 ? int.Parse(args[0]) : 4135);
host.Start();
Console.WriteLine($"OPC DA host stand-in on 127.0.0.1:{host.Port}: " + string.Join(", ", host.Servers.Select(s => $"{s.Name} {{{s.Clsid}}}")));
while (Console.ReadLine() is { } input)
{
    var server = (string name) => host.Servers.First(s => s.Name == name);
    try
    {
        switch (input.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries))
        {
            case ["set", var name, var item, var value]: host.Set(server(name), item, value); break;
            case ["quality", var name, var item, var quality]: host.SetQuality(server(name), item, int.Parse(quality)); break;
            case ["shutdown", .. var reason]: host.Shutdown(reason.Length > 0 ? string.Join(' ', reason) : "Shutdown"); break;
            case ["list"]:
                foreach (var s in host.Servers)
                    foreach (var item in s.Items.Values) Console.WriteLine($"{s.Name} {item.Id} = {item.Value} ({item.Value.GetType().Name}, quality {item.Quality})");
                break;
            default: Console.WriteLine("set SERVER ITEM VALUE | quality SERVER ITEM Q | shutdown [REASON] | list"); break;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine(ex.Message);
    }
}
await Task.Delay(Timeout.Infinite);
