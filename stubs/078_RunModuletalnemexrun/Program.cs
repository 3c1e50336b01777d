// Stand-in for the Strelec-Integral controller that 078_RunModuletalnemexrun drives:
// StrelecPanel PORT PASSWORD CONFIG_PATH listens on 127.0.0.1:PORT for the link password PASSWORD and
// writes its configuration (the exported XML the driver's config_path names) to CONFIG_PATH.
// Lines typed on standard input: "alarm LADDR" violates the detector at logical address LADDR (an armed
// partition goes to guard alarm), "restore LADDR" restores it, "list" prints the objects; it runs until
// it is stopped.
using System.Net;
using System.Net.Sockets;
using StrelecPanel;

var panel = new Panel(args[1]);
File.WriteAllText(args[2], panel.ExportConfiguration());
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"Strelec-Integral stand-in on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}, configuration in {args[2]}");
_ = Task.Run(async () =>
{
	while (true)
	{
		var client = await listener.AcceptTcpClientAsync();
		Console.WriteLine($"Driver connected from {client.Client.RemoteEndPoint}");
		_ = Task.Run(async () => { using (client) await new Link(panel, client.GetStream(), Console.Out).RunAsync(); });
	}
});
while (Console.ReadLine() is { } line)
{
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w is ["alarm", var a] && ushort.TryParse(a, out var alarm) && panel.Detector(alarm) is { } d1) panel.Violate(d1, true);
	else if (w is ["restore", var r] && ushort.TryParse(r, out var restore) && panel.Detector(restore) is { } d2) panel.Violate(d2, false);
	else if (w is ["list"]) Console.Write(panel.List());
	else Console.WriteLine("alarm LADDR | restore LADDR | list");
}
