// Stand-in for the Start7 controller: Start7Device PORT. Lines typed on standard input
// "alarm ID", "fault ID", "normal ID" set the state of device ID and send it as an event; "list"
// prints the devices. It runs until it is stopped.
using Start7Device;

var controller = new Start7Controller(int.Parse(args[0]));
var run = controller.Run(CancellationToken.None);
Console.WriteLine($"Start7 stand-in on 127.0.0.1:{controller.Port}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words is [var state, var id] && int.TryParse(id, out var deviceId)) controller.Raise(deviceId, state.ToUpper());
    else if (words is ["list"])
        foreach (var d in controller.Devices)
            Console.WriteLine($"{d.Id} option {d.Option} level {d.Level} type {d.Type} {d.Name}: {d.State} {d.Control} {d.Output}");
}
await run;
