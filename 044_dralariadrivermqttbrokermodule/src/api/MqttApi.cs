/*
 * Hosts an MQTT server and turns its client-connected and topic-subscribed callbacks into records
 * queued on a channel, which RunServer hands to its caller as an async stream. The constructor
 * only stores dependencies. RunServer builds, wires and starts the server, so no events flow until
 * it is called. The callbacks write to the channel while the caller reads, so events come out in
 * the order the server raised them.
 */
using System.Collections.Generic;
using dralaria.driver.mqtt.broker.module.service;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using MQTTnet;
using MQTTnet.Diagnostics.Logger;
using MQTTnet.Server;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.mqtt.broker.module.api;

internal class MqttApi : IDisposable , IAsyncDisposable
{
    public event EventHandler<ClientConnectedEventArgs> ClientConnected;
    
    private MqttServerFactory _mqttFactory;
    private MqttServer? _actualMQTTserver;
    private readonly ILogger<Broker> _logger;
    private readonly IUnit _unit;
    private readonly ISettings _settings;
    /// <summary>
    /// Unbounded, so the server's callbacks never wait on a slow reader; records stay queued until
    /// RunServer reads them.
    /// </summary>
    private readonly Channel<object> _channel = Channel.CreateUnbounded<object>();
    private readonly List<IUnit> _units;
    private bool _logging;

#region Settings

    /// <summary>
    /// Falls back to 1883 when the settings hold no port value.
    /// </summary>
    private int _port => _settings.Get("port", 1883);

#endregion

    public MqttApi(ISettings settings, IUnit unit, ILogger<Broker> logger, bool logging)
    {
        _logging = logging;
        _logger = logger;
        _unit = unit;
        _mqttFactory = new MqttServerFactory();
        _settings = settings;
        // Holds the unit's children followed by the unit itself.
        _units = new(_unit.GetChildren().Append(_unit));
    }

    public async IAsyncEnumerable<object> RunServer([EnumeratorCancellation] CancellationToken token)
    {

        // Replaces the factory built in the constructor, so that with logging on the library's
        // diagnostics go through MQTTLogger.
        _mqttFactory = _logging ? new MqttServerFactory(new MQTTLogger(_logger)) : new MqttServerFactory();

        var mqttServerOptions = new MqttServerOptionsBuilder().WithDefaultEndpoint()
            .WithDefaultEndpointPort(_port).Build();

        _actualMQTTserver = _mqttFactory.CreateMqttServer(mqttServerOptions);
        
        _actualMQTTserver.ClientConnectedAsync += ClientConnectedAsync;
        _actualMQTTserver.ClientSubscribedTopicAsync += ClientSubscribedTopicAsync;
        
        await _actualMQTTserver.StartAsync();

        // Cancelling the token ends the read. Nothing here completes the channel, so without
        // cancellation the loop keeps waiting for further events.
        var enumerator=_channel.Reader.ReadAllAsync(token).GetAsyncEnumerator();

        try
        {
            while (await enumerator.MoveNextAsync())
            {
                yield return enumerator.Current;
            }
        }
        finally
        {
            await enumerator.DisposeAsync();
        }

      }

    private async Task ClientSubscribedTopicAsync(ClientSubscribedTopicEventArgs arg)
    {
        _logger.LogTrace("Client: "+arg.ClientId +" ;Subscribed Topic: "+arg.TopicFilter.Topic);
        
        var subscribed = new ClientSubscribed(arg.ClientId, arg.TopicFilter.Topic);
        
        await _channel.Writer.WriteAsync(subscribed);
    }

    private async Task ClientConnectedAsync(ClientConnectedEventArgs arg)
    {
        // Handlers of the public event run synchronously before the record is queued for the
        // stream.
        ClientConnected?.Invoke(this,arg);
        var connected = new ClientConnected(arg.ClientId, arg.UserName, arg.ProtocolVersion.ToString(), arg.Endpoint);
        await _channel.Writer.WriteAsync(connected);
    }
    
    public void Dispose()
    {
        _actualMQTTserver?.StopAsync();
    }

    public async ValueTask DisposeAsync()
    {
        if (_actualMQTTserver != null)
        {
            await _actualMQTTserver.StopAsync();
        }
    }
}

internal record struct ClientConnected(string ClientId,string ClientName,string ProtocolVersion,string EndPoint);
internal record struct ClientSubscribed(string ClientId,string Topic);
