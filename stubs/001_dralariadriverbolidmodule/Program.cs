// Stand-in for the access-control server's SOAP web service that driver module 001 reaches.
//   orion-standin [PORT] [LOGIN] [PASSWORD]     (defaults: 40013 admin admin)
// Standard input: "event TYPE ID CODE [CARD]" logs an event of CODE on an item (TYPE: LOOP, READER,
// RELAY, SECTION, ACCESSPOINT...), "state TYPE ID CODE" sets an item's state, "quit" stops.
using System.Text;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
var server = new OrionServer.OrionServer(args.Length > 0 ? int.Parse(args[0]) : 40013, args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
using var cts = new CancellationTokenSource();
var run = server.Run(cts.Token);
Console.WriteLine($"[server] http://127.0.0.1:{server.Port}/soap/IOrionPro");

while (Console.ReadLine() is { } line && line != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length >= 4 && words[0] == "event" && int.TryParse(words[2], out var id) && int.TryParse(words[3], out var code))
        Console.WriteLine($"[server] event {server.RaiseEvent(words[1].ToUpperInvariant(), id, code, words.Length > 4 ? words[4] : "").Id}");
    else if (words.Length == 4 && words[0] == "state" && int.TryParse(words[2], out id) && int.TryParse(words[3], out code))
        Console.WriteLine($"[server] {words[1].ToUpperInvariant()} {id} state {server.States[(words[1].ToUpperInvariant(), id)] = code}");
    else
        Console.WriteLine("[server] event TYPE ID CODE [CARD] | state TYPE ID CODE | quit");
}
cts.Cancel();
await run;
