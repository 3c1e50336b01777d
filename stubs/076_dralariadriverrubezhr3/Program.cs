// Stand-in for the fire panel server that driver module 076 (Rubezh R3) calls over HTTP with XML; the
// server and its panels are outside this repository. Run: dotnet run --project stubs/076_dralariadriverrubezhr3 -- PORT
// Then type on standard input: "set dev ADDR CODE" or "set zone NO CODE" gives a device (by its address)
// or a zone a state (FIRE, ALARM, FAULT, TEST, ...) and journals an event, "clear dev ADDR" or
// "clear zone NO" clears its states, "event TEXT" journals a system event, "list" prints the devices
// and zones.
var panel = new PanelServer();
var port = await panel.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8091);
Console.WriteLine($"Fire panel server stand-in on http://127.0.0.1:{port}/");
_ = Task.Run(() =>
{
    while (Console.ReadLine() is { } line)
        try { Console.WriteLine(Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))); }
        catch (Exception e) { Console.WriteLine(e.Message); }
});
await Task.Delay(Timeout.Infinite, panel.Stopping).ContinueWith(_ => { });

string Command(string[] words) => words switch
{
    ["set", "dev" or "zone", var number, var code] => panel.Set(words[1], int.Parse(number), code.ToUpperInvariant()),
    ["clear", "dev" or "zone", var number] => panel.Set(words[1], int.Parse(number), null),
    ["event", .. var text] => panel.Journal(string.Join(' ', text), "", "0"),
    ["list"] => panel.List(),
    _ => "set dev|zone N CODE, clear dev|zone N, event TEXT, list"
};
