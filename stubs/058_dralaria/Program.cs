// Stand-in for a Brivimex installation that the Brivimex MQTT driver (058) connects to: MQTTnet's
// broker on 127.0.0.1:PORT over TLS (the driver's client always uses TLS) with a certificate of its
// own, refusing any login but the one given, and the installation's services (Installation.cs) on
// a plain loopback endpoint of the same broker.
// Usage: dotnet run --project stubs/058_dralaria -- PORT LOGIN PASSWORD
// It prints the file of its certificate: run the driver (or the Ixraren host stand-in) with SSL_CERT_FILE set to it.
// Input: "pass AP CARD [HOLDER]" (a card at an access point; no holder: denied), "forced AP",
// "offline NC", "online NC", "entry TERRITORY HOLDER", "list".
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Brivimex;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;
using Brivimex.Service;
using Brivimex.StandIn;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using MQTTnet.Protocol;
using MQTTnet.Server;
using System.Json.Serialization;

var (port, login, password) = (int.Parse(args[0]), args[1], args[2]);

using var key = RSA.Create(2048);
var request = new CertificateRequest("CN=Brivimex installation stand-in", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
var names = new SubjectAlternativeNameBuilder();
names.AddIpAddress(IPAddress.Loopback);
request.CertificateExtensions.Add(names.Build());
using var certificate = X509CertificateLoader.LoadPkcs12(request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)).Export(X509ContentType.Pfx), null);
var trust = Path.Combine(Path.GetTempPath(), $"brivimex-installation-{Environment.ProcessId}.pem");
File.WriteAllText(trust, certificate.ExportCertificatePem());

var listener = new TcpListener(IPAddress.Loopback, 0);
listener.Start();
var internalPort = ((IPEndPoint)listener.LocalEndpoint).Port;
listener.Stop();

var node = new NodeInfo { Name = Environment.MachineName, ID = Guid.NewGuid(), Type = NodeType.Development, Address = IPAddress.Loopback, ModelName = "stand-in", ModelDescription = "Brivimex installation stand-in", SerialNumber = "0001" };
using var broker = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
    .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointBoundIPV6Address(IPAddress.IPv6Loopback).WithDefaultEndpointPort(internalPort)
    .WithEncryptedEndpoint().WithEncryptedEndpointBoundIPAddress(IPAddress.Loopback).WithEncryptedEndpointBoundIPV6Address(IPAddress.IPv6Loopback).WithEncryptedEndpointPort(port)
    .WithEncryptionCertificate(certificate).WithEncryptionSslProtocol(System.Security.Authentication.SslProtocols.Tls12).Build());
broker.ValidatingConnectionAsync += arguments =>
{
    if (arguments.UserName != login || arguments.Password != password)
        arguments.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
    else
        arguments.ResponseUserProperties = [new MQTTnet.Packets.MqttUserProperty("prs-node-information", node.ToJsonString())];
    return Task.CompletedTask;
};
broker.ClientConnectedAsync += arguments => { Console.WriteLine($"connected {arguments.ClientId} as {arguments.UserName}"); return Task.CompletedTask; };
broker.ClientDisconnectedAsync += arguments => { Console.WriteLine($"disconnected {arguments.ClientId}: {arguments.DisconnectType}"); return Task.CompletedTask; };
await broker.StartAsync();

var host = new HostBuilder()
    .ConfigureServices(services => services
        .AddLogging()
        .AddOptions<ServiceParameters>().Configure(parameters => parameters.BRIVIMEX_SERVICE_NAME = "installation").Services
        .AddSingleton<IOptionsFactory<MqttConnectionConfiguration>, MqttConnectionConfigurationOptionsFactory>()
        .Configure<MqttConnectionConfiguration>(configuration =>
        {
            configuration.TcpServer.Address = IPAddress.Loopback.ToString();
            configuration.TcpServer.Port = internalPort;
            configuration.Login = login;
            configuration.Password = password;
        })
        .AddSingleton<IFactory<IMqttClient>, MqttClientFactory>()
        .AddSingleton(serviceProvider => serviceProvider.GetRequiredService<IFactory<IMqttClient>>().Create())
        .AddSingleton<IServiceContext, Brivimex.Service.ServiceContext>())
    .Build();
await host.StartAsync();
var context = host.Services.GetRequiredService<IServiceContext>();
context.Client.StartMaintainingConnection();
if (!await context.Client.WaitUntilConnected(TimeSpan.FromSeconds(10))) throw new TimeoutException("the installation's services did not connect to the broker");

await using var installation = new Installation(context);
await installation.Start();
Console.WriteLine($"installation on 127.0.0.1:{port} (TLS), node {context.ServiceSignature.Node}; trust: SSL_CERT_FILE={trust}");

// Input is read off the bus client's threads: the start ends on the one that delivered its last reply.
for (string? line; (line = await Task.Run(Console.ReadLine)) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "pass": await installation.Pass(words[1], words[2], words.Length > 3 ? string.Join(' ', words[3..]) : null); break;
            case "forced": await installation.Forced(words[1]); break;
            case "offline": await installation.ControllerOnline(words[1], false); break;
            case "online": await installation.ControllerOnline(words[1], true); break;
            case "entry": await installation.Entry(words[1], string.Join(' ', words[2..])); break;
            case "list":
                foreach (var controller in installation.Controllers) Console.WriteLine($"controller {controller.Name} {controller.Model} {(controller.Online ? "online" : "offline")}");
                foreach (var point in installation.AccessPoints) Console.WriteLine($"access point {point.Name} {point.State.ToJsonString()}");
                foreach (var territory in installation.Territories) Console.WriteLine($"territory {territory.Id} {territory.Title}");
                break;
            default: Console.WriteLine("unknown command"); break;
        }
        Console.WriteLine($"done {line}");
    }
    catch (Exception exception) when (exception is InvalidOperationException or IndexOutOfRangeException)
    {
        Console.WriteLine($"refused {line}: {exception.Message}");
    }
}
await broker.StopAsync();
File.Delete(trust);
