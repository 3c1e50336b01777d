// Stand-in for the intrusion-panel gateway (and the panels behind it) that driver module 030 reaches
// over a websocket; the real gateway is outside this repository. Written from what the driver sends
// and parses: one JSON command per connection, one JSON answer, and on "GetEvent" a stream of
// connection, event and state messages.
// Run: dotnet run --project stubs/030_dralariadriverhoneywellmodule -- PORT [USER_CODE]
// Then type on standard input: "fault N" toggles zone N, "ac" toggles mains power, "link" toggles
// the panel's link to the gateway.
var gateway = new PanelGateway(args.Length > 1 ? args[1] : "1234");
var port = await gateway.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8888);
Console.WriteLine($"Panel gateway stand-in on ws://127.0.0.1:{port}, panel {PanelGateway.Mac}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is ["fault", var zone]) gateway.ToggleFault(int.Parse(zone));
    else if (words is ["ac"]) gateway.TogglePower();
    else if (words is ["link"]) gateway.ToggleLink();
}
await Task.Delay(Timeout.Infinite);
