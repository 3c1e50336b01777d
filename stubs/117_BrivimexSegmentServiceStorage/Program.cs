// Stand-in for the Brivimex platform that 117's storage clients reach: MQTTnet's broker on
// 127.0.0.1:PORT and the storage service answering on it from its SQLite store.
// Usage: dotnet run --project stubs/117_BrivimexSegmentServiceStorage -- PORT [DB_CONNECTION_STRING]
// Then type "territory TITLE" on standard input to add a territory, as registering an access point does.
using System.Net;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage;
using Brivimex.Segment.Service.Storage.StandIn;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using MQTTnet.Server;

var port = int.Parse(args[0]);
using var broker = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
    .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(port).Build());
await broker.StartAsync();

var host = new HostBuilder()
    .ConfigureServices(services => services
        .AddLogging()
        .AddOptions<ServiceParameters>().Configure(parameters => parameters.BRIVIMEX_SERVICE_NAME = "storage").Services
        .AddSingleton<IOptionsFactory<MqttConnectionConfiguration>, MqttConnectionConfigurationOptionsFactory>()
        .Configure<MqttConnectionConfiguration>(configuration =>
        {
            configuration.TcpServer.Address = IPAddress.Loopback.ToString();
            configuration.TcpServer.Port = port;
        })
        .AddSingleton<IFactory<IMqttClient>, MqttClientFactory>()
        .AddSingleton(serviceProvider => serviceProvider.GetRequiredService<IFactory<IMqttClient>>().Create())
        .AddSingleton<IServiceContext, ServiceContext>())
    .Build();
await host.StartAsync();
var context = host.Services.GetRequiredService<IServiceContext>();
context.Client.StartMaintainingConnection();
if (!await context.Client.WaitUntilConnected(TimeSpan.FromSeconds(10))) throw new TimeoutException($"storage did not connect to 127.0.0.1:{port}");

await using var storage = new StorageService(context, new StorageServiceConfiguration { DatabaseConnectionString = args.Length > 1 ? args[1] : null });
await storage.Start();
Console.WriteLine($"storage stand-in on 127.0.0.1:{port}, node {context.ServiceSignature.Node}");

for (string? line; (line = Console.ReadLine()) != null;)
    if (line.StartsWith("territory ") && storage.TerritoryAdd(line["territory ".Length..].Trim()) is { } territory)
        Console.WriteLine($"territory {territory.Id} {territory.Title}");
await broker.StopAsync();
