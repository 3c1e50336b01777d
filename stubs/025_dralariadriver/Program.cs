// Stand-in for the fire and security controller that driver module 025 reaches over HTTPS (REST API
// under /api/v1 and the event stream /sse); the real controller is outside this repository. Written
// from what the driver sends and parses.
// Run: dotnet run --project stubs/025_dralariadriver -- PORT [CERT_DIR [LOGIN PASSWORD]]
// Its certificate is written to CERT_DIR (default /tmp/strazh-standin); SSL_CERT_DIR=CERT_DIR makes the
// driver trust it. Then type on standard input: "card POINT CODE [a|b]" presents a card at access point
// 1 or 2, "input DEVICE N 0|1" sets an input of device 1 or 2, "link DEVICE 0|1" and "tamper DEVICE 0|1"
// break (0) or mend (1) a device's line or case.
var controller = new StrazhController(args.Length > 3 ? args[2] : "admin", args.Length > 3 ? args[3] : "password1");
controller.Log = Console.WriteLine;
var port = await controller.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 8443);
var certificates = Directory.CreateDirectory(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "strazh-standin"));
File.WriteAllText(Path.Combine(certificates.FullName, "strazh-standin.pem"), controller.CertificatePem);
Console.WriteLine($"Controller stand-in on https://127.0.0.1:{port}, its certificate in {certificates.FullName}");
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Console.WriteLine(words switch
    {
        ["card", var point, var code] => controller.Present(int.Parse(point), code, "a"),
        ["card", var point, var code, var side] => controller.Present(int.Parse(point), code, side),
        ["input", var device, var input, var state] => controller.SetInput(int.Parse(device), input, state),
        ["link" or "tamper", var device, var state] => controller.SetFault(int.Parse(device), words[0], state == "0"),
        _ => "commands: card POINT CODE [a|b], input DEVICE N 0|1, link DEVICE 0|1, tamper DEVICE 0|1"
    });
}
await controller.WaitForShutdownAsync();
