// Stand-in for the fire panel that 023_Transport drives: RbcrPanel PORT listens on 127.0.0.1:PORT.
// Lines typed on standard input: "state UNIT N" sets the unit's unified state N (0..15), "event UNIT
// CODE [PARAM]" journals a logger event (1 fire, 2 fault, 3 restore, 4 tamper, 20 frame loading),
// "list" prints the units; it runs until it is stopped.
using System.Net;
using System.Net.Sockets;
using RbcrPanel;

var panel = new Panel();
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"Panel stand-in on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}, box {Panel.Box}: {string.Join(", ", panel.Units.Select(u => u.Name))}");
_ = Task.Run(async () =>
{
	while (true)
	{
		var client = await listener.AcceptTcpClientAsync();
		Console.WriteLine($"Driver connected from {client.Client.RemoteEndPoint}");
		_ = Task.Run(async () => { using (client) await new Session(panel, client.GetStream(), Console.Out).RunAsync(); });
	}
});
while (Console.ReadLine() is { } line)
{
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	var unit = w.Length > 1 ? panel[w[1]] : null;
	if (w is ["state", _, var n] && unit != null) panel.SetState(unit, int.Parse(n));
	else if (w is ["event", _, var code, ..] && unit != null) panel.Event(unit, int.Parse(code), w.Length > 3 ? int.Parse(w[3]) : null);
	else if (w is ["list"]) panel.Units.ForEach(u => Console.WriteLine($"{u.Name}: module {u.Module}, type 0x{u.Type:X2}, number {u.Number}, state {u.State}"));
	else Console.WriteLine("state UNIT N | event UNIT CODE [PARAM] | list");
}
