// Stand-in for the Punktir-C (Peridect+) perimeter controller. Usage:
//   peridect-plus-standin IP RTU_KEY BRAND_PASSWORD
// It serves HTTP on IP:80 and announces itself from IP to the driver's discovery port 30303 on 127.0.0.1.
// Lines on standard input: "alarm D 0|1|2" (prealarm, alarm 1, alarm 2 on detector D), "clear D", "fault D"
// (detection bus error), "input N alarm|sabotage|normal", "lip N alarm|sabotage|missing|normal", "show".
using dralaria.standin.peridect_plus;

using var device = new PeridectDevice(args[0], args[1], args[2]);
device.Start();
Console.WriteLine($"Peridect+ stand-in: http {args[0]}:80, mode {device.Mode}");
while (Console.ReadLine() is { } line)
    Console.WriteLine(device.Command(line));
