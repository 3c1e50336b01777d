/*
 * Runs the MQTT client against a real MQTTnet broker that listens on a free loopback port and is
 * started before and stopped after each test. The tests cover request and response correlation,
 * resubscription after forced disconnects, retry timing after a refused connect, and the JSON form
 * of a topic filter. Connected creates a client, starts its connection loop, and waits for the
 * first connect. Clients are disposed by await using at the end of each test, before DisposeAsync
 * stops the broker.
 */
using System.Net;
using System.Net.Sockets;
using MQTTnet.Packets;
using MQTTnet.Protocol;
using MQTTnet.Server;
using Newtonsoft.Json;
using Xunit;

namespace Brivimex.Bus.Mqtt.Tests;

/// <summary>
/// Echo is the payload for the request and publish tests and is serialised as JSON.
/// </summary>
public class Echo
{
    public string? Text { get; set; }
}

public class BusTests : IAsyncLifetime
{
    private MqttServer _server = default!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Port 0 lets the operating system choose a free port; the listener is stopped straight
        // away so the broker can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        _server = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder().WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(_port).Build());
        await _server.StartAsync();
    }

    public async Task DisposeAsync()
    {
        await _server.StopAsync();
        _server.Dispose();
    }

    private async Task<MqttClient> Connected(string signature)
    {
        var configuration = new MqttConnectionConfiguration { TcpServer = { Address = IPAddress.Loopback.ToString(), Port = _port } };
        var client = MqttClient.Create(signature, configuration);
        // The loop keeps reconnecting in the background; WaitUntilConnected returns false after 60
        // s, which fails the assert.
        client.StartMaintainingConnection();
        Assert.True(await client.WaitUntilConnected(TimeSpan.FromSeconds(60)));
        return client;
    }

    [Fact]
    public async Task RequestGetsCorrelatedResponse()
    {
        await using var responder = await Connected("svc/echo");
        await using var requester = await Connected("svc/caller");
        // The handler appends "!", so "ping" comes back as "ping!", which shows that the response
        // belongs to this request.
        await responder.Subscribe("svc/echo/command", (client, request) => client.RespondOk(request, new Echo { Text = request.GetPayload<Echo>().Text + "!" }));

        var response = await requester.Request(requester.MessageBuilder.BuildRequest(new Echo { Text = "ping" }, "echo"), "svc/echo/command");

        Assert.NotNull(response);
        Assert.Equal(MqttResultState.Ok, response.Header.ResultState);
        Assert.Equal("ping!", response.GetPayload<Echo>().Text);
    }

    [Fact]
    public async Task SubscriptionOutlivesRepeatedReconnects()
    {
        await using var listener = await Connected("svc/listener");
        await using var talker = await Connected("svc/talker");
        var (connects, received) = (0, 0);
        // The broker reports the listener as client id "svc_listener", with the slash of its
        // signature turned into an underscore; only that client's connects are counted.
        _server.ClientConnectedAsync += arguments => { if (arguments.ClientId == "svc_listener") Interlocked.Increment(ref connects); return Task.CompletedTask; };
        await listener.Subscribe("svc/news", (client, delivery) => { Interlocked.Increment(ref received); return Task.CompletedTask; });

        // Two rounds show that the subscription survives more than one reconnect.
        for (var reconnect = 1; reconnect <= 2; reconnect++)
        {
            // Both counters are captured so that each round waits for a new connect and then a new
            // delivery.
            var before = (connects, received);
            foreach (var client in (await _server.GetClientsAsync()).Where(x => x.Id == "svc_listener")) await client.DisconnectAsync(new MqttServerClientDisconnectOptions());
            // Waits up to 600 × 100 ms = 60 s for the reconnect to be counted.
            for (var i = 0; i < 600 && Volatile.Read(ref connects) == before.connects; i++) await Task.Delay(100);
            // Publishing repeats every 100 ms, up to 100 times (10 s), because the resubscription
            // can land after the connect has been counted.
            for (var i = 0; i < 100 && Volatile.Read(ref received) == before.received; i++)
            {
                await talker.Publish(new Echo { Text = "news" }, "svc/news");
                await Task.Delay(100);
            }
            Assert.True(received > before.received, $"no delivery after reconnect {reconnect}");
        }
    }

    [Fact]
    public async Task RefusedConnectIsRetriedAfterTheDelay()
    {
        // A concurrent queue is used because the broker raises its validation event on its own
        // threads.
        var attempts = new System.Collections.Concurrent.ConcurrentQueue<DateTime>();
        _server.ValidatingConnectionAsync += arguments =>
        {
            attempts.Enqueue(DateTime.UtcNow);
            // Every connect is refused, so the client never connects and keeps retrying on its
            // delay.
            arguments.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
            return Task.CompletedTask;
        };
        var configuration = new MqttConnectionConfiguration { Login = "admin", Password = "wrong", AutoReconnectDelay = TimeSpan.FromSeconds(1), TcpServer = { Address = IPAddress.Loopback.ToString(), Port = _port } };
        await using var client = MqttClient.Create("svc/refused", configuration);

        client.StartMaintainingConnection();
        // Waits up to 60 s for three attempts.
        for (var i = 0; i < 600 && attempts.Count < 3; i++) await Task.Delay(100);

        var times = attempts.Take(3).ToArray();
        Assert.Equal(3, times.Length);
        // Zip pairs each attempt with the next, which gives two gaps; each must be at least 0.9 s,
        // leaving 0.1 s of slack against the 1 s AutoReconnectDelay.
        Assert.All(times.Zip(times.Skip(1), (earlier, later) => later - earlier), gap => Assert.True(gap >= TimeSpan.FromSeconds(0.9), gap.ToString()));
        Assert.False(client.IsConnected);
    }

    [Theory]
    [InlineData("{\"topic\":\"a/+/c\"}", "a/+/c", MqttQualityOfServiceLevel.AtMostOnce)]
    [InlineData("{\"topic\":\"a/#\",\"qos\":2}", "a/#", MqttQualityOfServiceLevel.ExactlyOnce)]
    public void TopicFilterRoundTripsThroughJson(string json, string topic, MqttQualityOfServiceLevel qos)
    {
        var converter = new MqttTopicFilterJsonConverter();
        var filter = JsonConvert.DeserializeObject<MqttTopicFilter>(json, converter)!;

        Assert.Equal((topic, qos), (filter.Topic, filter.QualityOfServiceLevel));
        Assert.Equal(json, JsonConvert.SerializeObject(filter, converter));
    }

    [Fact]
    public void TopicFilterWithoutTopicIsRejected()
        => Assert.Throws<JsonReaderException>(() => JsonConvert.DeserializeObject<MqttTopicFilter>("{\"qos\":1}", new MqttTopicFilterJsonConverter()));
}
