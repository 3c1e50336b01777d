// Stand-in for the intrusion panel (with its TCP communication module) that 083_dralariadriversatel2module
// drives, written from what the driver sends and parses: framed commands with a 16-bit checksum, names of the
// panel's objects, flag bitmaps and the "what changed" bitmap, the event log read backwards, control commands
// behind the user code. It keeps an object, partitions, zones, outputs, a door expander and a keypad, changes
// them on commands and logs events. Usage: dotnet run --project stubs/083_dralariadriversatel2module -- PORT [CODE]
// Input: "violate Z", "normal Z", "alarm Z", "tamper Z" for zone Z, "trouble on|off", "list".
using System.Net;
using System.Net.Sockets;

int port = int.Parse(args[0]);
var panel = new Panel(args.Length > 1 ? args[1] : "1234");
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"Panel stand-in listening on 127.0.0.1:{port}");
_ = Task.Run(() =>
{
  for (string? line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(panel.Input(line));
});
while (true)
{
  var client = await listener.AcceptTcpClientAsync();
  _ = Task.Run(() => Session.RunAsync(panel, client));
}
