// Stand-in for the Punktir-A perimeter controller (HTTP port, event port). Usage:
//   punktir-a-standin HTTP_PORT EVENT_PORT PASSWORD CODE
// Lines on standard input: "alarm SENSOR_ADDR" raises a sensor alarm for a second, "fault BITS" sets the line controller's faults.
using dralaria.standin.punktir_a;

var device = new PunktirDevice(args[2], args[3]);
var (http, events) = device.Start(int.Parse(args[0]), int.Parse(args[1]));
Console.WriteLine($"Punktir-A stand-in: http 127.0.0.1:{http}, events 127.0.0.1:{events}");
while (Console.ReadLine() is { } line)
{
    var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (parts is ["alarm", var sensor]) device.Alarm(int.Parse(sensor));
    else if (parts is ["fault", var bits]) device.Fault(int.Parse(bits));
}
