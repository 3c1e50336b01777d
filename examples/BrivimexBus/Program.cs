// Starts MQTTnet's broker on loopback, a local endpoint of the Brivimex SDK that answers the
// "greet" command, and calls it through a remote endpoint. Usage: dotnet run [-- PORT]
using System.Net;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using MQTTnet.Server;

// An argument that is not a number makes int.Parse throw before anything starts.
var port = args.Length > 0 ? int.Parse(args[0]) : 18830;

using var broker = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
    .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(port).Build());
await broker.StartAsync();

// Each ServiceStart builds its own host and bus client, so greeter and caller are separate bus
// participants.
var greeter = await ServiceStart("greeter", port);
await using var local = new LocalEndpoint(greeter, greeter.ServiceSignature, "greeter");
// The handler is registered before Initialize. For Name bus, it replies Ok with Name "hello bus".
await local.Commands.AddHandler<Greeting>((context, greeting) => context.TryRespondOk(new Greeting { Name = $"hello {greeting!.Name}" }));
await local.Initialize();

var caller = await ServiceStart("caller", port);
// Addresses the greeter's signature through the caller's context, so the command travels over the
// broker.
await using var remote = new RemoteEndpoint(caller, greeter.ServiceSignature, "greeter");
await remote.Initialize();

// ThrowIfNotOk throws unless the result state is Ok, so the print below only runs on success.
var result = await remote.Command(("greet", new Greeting { Name = "bus" })).ThrowIfNotOk();
Console.WriteLine($"{greeter.ServiceSignature} answered {result.ResultState}: {result.Delivery.GetPayload<Greeting>().Name}");

await broker.StopAsync();

// A service host as the SDK's client host builds one: parameters, bus connection, context.
static async Task<IServiceContext> ServiceStart(string name, int port)
{
    var host = new HostBuilder()
        .ConfigureServices(services => services
            .AddLogging()
            .AddOptions<ServiceParameters>().Configure(parameters => parameters.BRIVIMEX_SERVICE_NAME = name).Services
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
    // The connection is kept up in the background; the wait below fails after ten seconds without
    // a connection.
    context.Client.StartMaintainingConnection();
    if (!await context.Client.WaitUntilConnected(TimeSpan.FromSeconds(10))) throw new TimeoutException($"{name} did not connect to 127.0.0.1:{port}");
    return context;
}

public class Greeting
{
    public string? Name { get; set; }
}
