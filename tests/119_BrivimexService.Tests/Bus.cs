/*
 * Test fixture that runs an MQTTnet broker on loopback and builds service hosts connected to it.
 * InitializeAsync picks the port and starts the broker, Service builds, starts and connects one
 * host per call and records it, and DisposeAsync closes every recorded host before stopping the
 * broker; Service belongs after InitializeAsync, as Port is 0 until then.
 */
using System.Net;
using System.Net.Sockets;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using MQTTnet.Server;
using Xunit;

namespace Brivimex.Service.Tests;

/// <summary>
/// MQTTnet's broker on a free loopback port, and service hosts joined to it as the client host of
/// the SDK joins them.
/// </summary>
public sealed class Bus : IAsyncLifetime
{
    private MqttServer _server = default!;
    private readonly List<IHost> _hosts = new();

    public int Port { get; private set; }

    /// <summary>The broker itself, for tests that answer from its clients and retained messages.</summary>
    public MqttServer Server => _server;

    /// <summary>The node description the broker hands each client as it connects, if any.</summary>
    public string? NodeInformation { get; init; }

    public async Task InitializeAsync()
    {
        // Binding to port 0 lets the system choose a free port; the listener is stopped at once so
        // the broker can bind that same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var options = new MqttServerOptionsBuilder().WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(Port).Build();
        _server = new MqttServerFactory().CreateMqttServer(options);
        // Runs for every connecting client; with NodeInformation set, the connection answer
        // carries it as the prs-node-information user property, otherwise nothing is added.
        _server.ValidatingConnectionAsync += arguments =>
        {
            if (NodeInformation is not null)
                arguments.ResponseUserProperties = [new MQTTnet.Packets.MqttUserProperty("prs-node-information", NodeInformation)];
            return Task.CompletedTask;
        };
        await _server.StartAsync();
    }

    public async Task<IServiceContext> Service(string name, Action<IServiceCollection>? configure = null)
    {
        var host = new HostBuilder()
            .ConfigureServices(services =>
            {
                // Registers the service name, a connection configuration aimed at the broker's
                // address and port, a client made by the factory and shared as a singleton, and
                // the ServiceContext over it.
                services
                    .AddLogging()
                    .AddOptions<ServiceParameters>().Configure(parameters => parameters.BRIVIMEX_SERVICE_NAME = name).Services
                    .AddSingleton<IOptionsFactory<MqttConnectionConfiguration>, MqttConnectionConfigurationOptionsFactory>()
                    .Configure<MqttConnectionConfiguration>(configuration =>
                    {
                        configuration.TcpServer.Address = IPAddress.Loopback.ToString();
                        configuration.TcpServer.Port = Port;
                    })
                    .AddSingleton<IFactory<IMqttClient>, MqttClientFactory>()
                    .AddSingleton(serviceProvider => serviceProvider.GetRequiredService<IFactory<IMqttClient>>().Create())
                    .AddSingleton<IServiceContext, ServiceContext>();
                // Runs after the defaults, so a test that registers the same service type again
                // gets its own registration when one is resolved.
                configure?.Invoke(services);
            })
            .Build();
        await host.StartAsync();
        _hosts.Add(host);

        var context = host.Services.GetRequiredService<IServiceContext>();
        // The connection is started explicitly and awaited for up to 60 seconds, so every returned
        // context is already connected.
        context.Client.StartMaintainingConnection();
        Assert.True(await context.Client.WaitUntilConnected(TimeSpan.FromSeconds(60)));
        return context;
    }

    public async Task DisposeAsync()
    {
        foreach (var host in _hosts)
        {
            // Each client is disposed before its host stops, and the broker is stopped only after
            // all hosts are gone.
            await host.Services.GetRequiredService<IServiceContext>().Client.DisposeAsync();
            await host.StopAsync();
            host.Dispose();
        }
        await _server.StopAsync();
        _server.Dispose();
    }
}
