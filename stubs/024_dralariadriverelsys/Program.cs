// Stand-in for the access-control network that driver module 024 reaches over HTTP (signed XML
// envelopes posted to /xmlapi/std); the real controllers are outside this repository. Written from
// what the driver sends and parses.
// Run: dotnet run --project stubs/024_dralariadriverelsys -- PORT [PASSWORD]
// Then type on standard input: "card DOOR CODE in|out" presents a card at the door's entry or exit
// reader (granted or denied by the access data the driver uploaded), "event ID CODE [STATE]" raises an
// event on an object (and sets its state), "link ID 0|1" loses or restores a controller's or the
// network's link, "cards" prints the access data.
using dralaria.standin.elsys;

var network = new ElsysNetworkStandIn(args.Length > 1 ? args[1] : "secret");
var port = await network.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8080);
Console.WriteLine($"Access-control network stand-in on http://127.0.0.1:{port}{ElsysNetworkStandIn.Path}");
// Standard input is read beside the server, which stops on Ctrl+C or SIGTERM.
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words is ["card", var door, var card, var way]) network.Present(int.Parse(door), long.Parse(card), way == "out");
        else if (words is ["event", var id, var code, ..]) network.Raise(int.Parse(id), int.Parse(code), words.Length > 3 ? int.Parse(words[3]) : null);
        else if (words is ["link", var item, var linked]) network.Link(int.Parse(item), linked == "1");
        else if (words is ["cards"]) Console.WriteLine(network.AccessData());
    }
});
await network.WaitForShutdownAsync();
