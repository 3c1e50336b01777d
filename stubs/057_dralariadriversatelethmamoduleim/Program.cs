// Stand-in for the Satel ETHM-A module. Usage:
//   ethma-standin MODULE_IP DRIVER_IP DRIVER_PORT
// It dials the driver from MODULE_IP (a loopback address of its own) and dials again after a drop.
// Lines on standard input: "input N 0|1", "wire N VALUE", "ac 0|1", "event TEXT" (a record in its event log), "show".
using dralaria.standin.satel_ethma;

using var module = new EthmaModule(args[0]);
_ = module.Run(args[1], int.Parse(args[2]));
Console.WriteLine($"ETHM-A stand-in {args[0]} dialing {args[1]}:{args[2]}");
while (Console.ReadLine() is { } line)
    Console.WriteLine(module.Command(line));
