// Stand-in for the Ixraren host. It serves, over TLS on loopback, the services the driver reaches
// through the endpoint its credentials name (Domain, a License service that always refuses, and the
// access manager), starts the driver as the Ixraren host does (-ip/-port, credentials on standard
// input kept open; closing it stops the driver) or connects to one that runs, then calls the
// driver's gRPC API and prints what comes back (downloaded data is printed in base64).
//
//   IxrarenHost --driver PATH/dralaria.dll [--port 50551] | --connect 127.0.0.1:PORT
//     [--vendor V --model M [--firmware F] [--uid UID] [--settings JSON]]
//     [--download UID]... [--change UID:JSON]... [--download UID]... [--action UID:ACTION[:JSON]]...
//     [--pause SECONDS] [--import-pause SECONDS] [--wait SECONDS] [--remove] [--terminate] [--people FILE]
//
// --people fills the access manager at start; what it holds is printed after UploadData and ImportData.
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Drivers.Ixraren.V2;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using AccessManager;
using IxrarenHost;
using Microsoft.AspNetCore.Server.Kestrel.Core;

var options = Args.Parse(args);
using var cts = new CancellationTokenSource();

// The endpoint the credentials name: TLS with a certificate of its own, trusted by the driver's run.
using var key = RSA.Create(2048);
var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
var names = new SubjectAlternativeNameBuilder();
names.AddIpAddress(IPAddress.Loopback);
names.AddDnsName("localhost");
request.CertificateExtensions.Add(names.Build());
using var certificate = X509CertificateLoader.LoadPkcs12(
    request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)).Export(X509ContentType.Pfx), null);
var certificateFile = Path.Combine(Path.GetTempPath(), $"ixraren-host-{Environment.ProcessId}.pem");
// Certificates the host's own SSL_CERT_FILE names (a device stand-in's) stay trusted beside it.
File.WriteAllText(certificateFile, certificate.ExportCertificatePem()
    + (Environment.GetEnvironmentVariable("SSL_CERT_FILE") is { } trusted && File.Exists(trusted) ? "\n" + File.ReadAllText(trusted) : ""));

var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.Services.AddGrpc();
builder.Services.AddSingleton(new DomainNodes(options.Node));
builder.Services.AddAccessManager();
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, options.AmPort, l =>
{
    l.Protocols = HttpProtocols.Http2;
    l.UseHttps(certificate);
}));
var app = builder.Build();
var store = app.Services.GetRequiredService<AccessManagerStore>();
if (options.People is not null)
    store.Load(options.People);
app.MapGrpcService<DomainNodes>();
app.MapGrpcService<RefusingLicense>();
app.MapAccessManager();
await app.StartAsync();
Console.WriteLine($"[host] access-manager endpoint https://127.0.0.1:{options.AmPort}");

Process? driver = null;
if (options.Driver is not null)
{
    var start = new ProcessStartInfo("dotnet", [Path.GetFullPath(options.Driver), "-ip=127.0.0.1", $"-port={options.Port}"])
    {
        RedirectStandardInput = true,
        WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(options.Driver))!
    };
    start.Environment["SSL_CERT_FILE"] = certificateFile;
    start.Environment["NGP_NODE_NAME"] = options.Node;
    start.Environment.TryAdd("NGP_LOG_LEVEL", "INFO");
    driver = Process.Start(start)!;
    var credentials = new
    {
        auth = new { apiKeyAuth = new { key = "x-api-key", value = "ixraren-host" } },
        channel = new { serverEndpoint = $"127.0.0.1:{options.AmPort}", sslCredentials = new { pemRootCerts = certificate.ExportCertificatePem(), serverNameOverride = "" } }
    };
    await driver.StandardInput.WriteLineAsync(JsonSerializer.Serialize(credentials));
    await driver.StandardInput.FlushAsync();
}

AppContext.SetSwitch("System.Net.Http.SocketsHttpHandler.Http2UnencryptedSupport", true);
using var channel = GrpcChannel.ForAddress($"http://{options.Connect ?? $"127.0.0.1:{options.Port}"}");
var client = new IXRARENDriver.IXRARENDriverClient(channel);
var json = new JsonFormatter(JsonFormatter.Settings.Default.WithFormatDefaultValues(false));
void print(string call, IMessage message) => Console.WriteLine($"[{call}] {json.Format(message)}");

// The driver needs a moment to start; ListUnitTypes is retried until it answers.
for (var attempt = 0; ; attempt++)
{
    try
    {
        print("ListUnitTypes", await client.ListUnitTypesAsync(new ListUnitTypesRequest()));
        break;
    }
    catch (RpcException) when (attempt < 60)
    {
        await Task.Delay(1000);
    }
}

// The module stream: every message is printed as it arrives. The driver's context starts with it, so
// the calls wait for its first message.
var stream = client.InitalizeModule(new InitalizeModuleRequest { LocalizationLanguage = "iv" }, cancellationToken: cts.Token);
var initialized = new TaskCompletionSource();
var descriptions = new System.Collections.Concurrent.ConcurrentQueue<string>();
var streamTask = Task.Run(async () =>
{
    try
    {
        await foreach (var message in stream.ResponseStream.ReadAllAsync(cts.Token))
        {
            print("ModuleMessage", message);
            initialized.TrySetResult();
            if (message.Event is { } moduleEvent)
                descriptions.Enqueue(moduleEvent.Description);
        }
    }
    catch (RpcException) { }
    catch (OperationCanceledException) { }
});

await initialized.Task.WaitAsync(TimeSpan.FromSeconds(30));

// What the access manager holds, so an upload's or an import's people can be seen.
void printStore(string after)
{
    Console.WriteLine($"[AccessManager] after {after}: {store.People.Count} people, {store.Levels.Count} levels, "
        + $"{store.Timezones.Count} timezones, {store.Departments.Count} departments");
    foreach (var line in store.Holds())
        Console.WriteLine($"[AccessManager] {line}");
}

async Task call(string name, Func<Task<IMessage>> body)
{
    try
    {
        print(name, await body());
    }
    catch (RpcException e)
    {
        Console.WriteLine($"[{name}] error {e.StatusCode}: {e.Status.Detail}");
    }
}

async Task callStream<T>(string name, Func<AsyncServerStreamingCall<T>> body) where T : IMessage
{
    try
    {
        using var streaming = body();
        await foreach (var item in streaming.ResponseStream.ReadAllAsync())
            print(name, item);
    }
    catch (RpcException e)
    {
        Console.WriteLine($"[{name}] error {e.StatusCode}: {e.Status.Detail}");
    }
}

if (options.Vendor is not null)
{
    var device = new Device { Vendor = options.Vendor, Model = options.Model ?? "", Firmware = { options.Firmware } };
    var uid = options.Uid;

    await call("ListDevicesDescription", async () => await client.ListDevicesDescriptionAsync(new ListDevicesDescriptionRequest { Devices = { device } }));
    await call("CreateDevice", async () => await client.CreateDeviceAsync(new CreateDeviceRequest
    {
        Device = device,
        Configuration = new UnitDescriptor { Uid = uid, Properties = { Properties.From(options.Settings) } }
    }));
    // --pause gives a driver that connects to its device after the device is created, or after its
    // settings change, that long before the download and again before the actions.
    await Task.Delay(TimeSpan.FromSeconds(options.Pause));
    // The units downloaded into the device, the whole tree with the nested ones, are the ones the
    // later calls ask about; after the device, each unit given with --download is downloaded too. A
    // later download of a unit replaces what its earlier download returned.
    var downloaded = new Dictionary<string, List<string>>();
    static IEnumerable<string> tree(UnitDescriptor unit) => unit.Units.SelectMany(tree).Prepend(unit.Uid);
    IEnumerable<string> downloadedUids() => downloaded.Values.SelectMany(u => u).Distinct();
    UnitsRequest units() => new() { Units = { downloadedUids().Prepend(uid).Distinct().Select(u => new UnitsRequest.Types.Unit { Uid = u }) } };
    async Task download(string target)
    {
        var got = downloaded[target] = [];
        try
        {
            using var download = client.DownloadConfiguration(new DownloadConfigurationRequest { Uid = target });
            await foreach (var item in download.ResponseStream.ReadAllAsync())
            {
                print("DownloadConfiguration", item);
                got.AddRange(tree(item.Unit));
            }
        }
        catch (RpcException e)
        {
            Console.WriteLine($"[DownloadConfiguration] error {e.StatusCode}: {e.Status.Detail}");
        }
    }
    foreach (var target in options.Downloads.Prepend(uid))
        await download(target);

    await call("ListUnits", async () => await client.ListUnitsAsync(new ListUnitsRequest { UnitUids = { downloadedUids() } }));

    await call("ListUnitsFactory", async () => await client.ListUnitsFactoryAsync(units()));
    await call("ListUnitsActions", async () => await client.ListUnitsActionsAsync(units()));
    await call("ListUnitsEvents", async () => await client.ListUnitsEventsAsync(units()));
    await call("ListUnitsStates", async () => await client.ListUnitsStatesAsync(units()));
    try
    {
        // The icons the visualizations name are the data the Ixraren host downloads.
        var visualizations = await client.ListUnitsVisualizationsAsync(units());
        print("ListUnitsVisualizations", visualizations);
        var icons = visualizations.Items.SelectMany(i => i.Visualizations).Where(v => v.Icons is not null)
            .SelectMany(v => v.Icons.Items).Select(i => i.Image).Distinct().ToList();
        if (icons.Count > 0)
            await callStream("DownloadData", () => client.DownloadData(new DownloadDataRequest { DataId = { icons } }));
    }
    catch (RpcException e)
    {
        Console.WriteLine($"[ListUnitsVisualizations] error {e.StatusCode}: {e.Status.Detail}");
    }
    // The device's settings again, then each unit's given with --change.
    foreach (var (unit, settings) in options.Changes.Prepend((uid, options.Settings)))
        await call("ChangeUnits", async () => await client.ChangeUnitsAsync(new ChangeUnitsRequest
        {
            Changed = { new ChangeUnitsRequest.Types.ChangeUnit { Uid = unit, Properties = { Properties.From(settings) } } }
        }));

    // The pause after the changes comes before the later downloads, which follow from them, and
    // again after them.
    await Task.Delay(TimeSpan.FromSeconds(options.Pause));
    foreach (var target in options.LaterDownloads)
        await download(target);
    if (options.LaterDownloads.Any())
        await Task.Delay(TimeSpan.FromSeconds(options.Pause));

    foreach (var (unit, action, arguments) in options.Actions)
    {
        await call($"PerformAction {action}", async () => await client.PerformActionAsync(new PerformActionRequest
        {
            Uid = unit, Id = action, Properties = { Properties.From(arguments) }
        }));
        await Task.Delay(1000);
    }

    await call("ListCurrentStates", async () => await client.ListCurrentStatesAsync(units()));
    await callStream("UploadConfiguration", () => client.UploadConfiguration(new UploadConfigurationRequest { Uid = uid }));
    // Each upload runs on in the driver (one process a device, a new one cancels it), so the next
    // call waits for its end.
    for (var i = 0; i < 60 && !descriptions.Any(d => d.StartsWith("Upload of configuration finished")); i++)
        await Task.Delay(500);
    await callStream("UploadData", () => client.UploadData(new UploadDataRequest { Uid = uid }));
    for (var i = 0; i < 60 && !descriptions.Any(d => d.StartsWith("Upload of access data finished")); i++)
        await Task.Delay(500);
    printStore("UploadData");
    await Task.Delay(TimeSpan.FromSeconds(options.ImportPause));
    await callStream("ImportData", () => client.ImportData(new ImportDataRequest { Uid = uid }));
    for (var i = 0; i < 60 && !descriptions.Any(d => d.StartsWith("Import of data finished")); i++)
        await Task.Delay(500);
    printStore("ImportData");
    await call("AddUnits", async () => await client.AddUnitsAsync(new AddUnitsRequest { ParentUid = uid }));
    if (options.Remove)
        await call("RemoveUnits", async () => await client.RemoveUnitsAsync(new RemoveUnitsRequest
        {
            Removed = { new RemoveUnitsRequest.Types.RemoveUnit { Uid = uid } }
        }));
}

await Task.Delay(TimeSpan.FromSeconds(options.Wait));
if (options.Terminate)
    await call("TerminateModule", async () => await client.TerminateModuleAsync(new Google.Protobuf.WellKnownTypes.Empty()));
cts.Cancel();
await streamTask;

if (driver is not null)
{
    // Closing the driver's standard input stops it, as it does under the Ixraren host.
    driver.StandardInput.Close();
    await driver.WaitForExitAsync();
    Console.WriteLine($"[host] driver exited with {driver.ExitCode}");
}
await app.StopAsync();
File.Delete(certificateFile);
