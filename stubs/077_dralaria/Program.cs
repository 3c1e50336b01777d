// Stand-in for an access-control terminal (two doors with two readers each, two alarm inputs, two
// outputs, a case sensor) that driver module 077 reaches through the native SDK stand-in
// (stubs/077_HCNetSDK), which forwards each SDK call to it over TCP on 127.0.0.1.
// Run: dotnet run --project stubs/077_dralaria -- PORT [LOGIN PASSWORD]
// Input: "card READER CARD" (a swipe: a known card of a valid person passes, others are refused),
// "door N short|break|alarm|ok" (a lock fault), "input N alarm|normal", "tamper READER on|off",
// "case open|closed", "temperature VALUE normal|abnormal" (a measurement sent as an ISAPI alarm), "list".
var terminal = new Terminal(args.Length > 2 ? args[1] : "admin", args.Length > 2 ? args[2] : "12345");
var listener = terminal.Listen(args.Length > 0 ? int.Parse(args[0]) : 8000);
Console.WriteLine($"Terminal stand-in: {listener.LocalEndpoint} ({terminal.Login}), serial {Terminal.Serial}");
while (Console.ReadLine() is { } line)
    Console.WriteLine(terminal.Command(line));
