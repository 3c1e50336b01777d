/*
 * SnmpManager opens a single UDP listener on the configured trap port when the first subscription
 * arrives, and runs one receive loop until it is disposed. Each datagram is parsed. An inform gets
 * a response that carries the same request id and variables. The message then goes to every
 * subscription whose sender address, version and community string match; for v3 that string is the
 * username. Subscriptions are the keys of a concurrent dictionary, and disposing a subscription
 * removes its key.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.lib.snmp.module.interfaces;
using dralaria.lib.snmp.module.models;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ISnmpMessage = dralaria.lib.snmp.module.interfaces.ISnmpMessage;
using SnmpMessage = dralaria.lib.snmp.module.models.SnmpMessage;

namespace dralaria.lib.snmp.module.services;

/// <summary>
/// Receives traps and informs on the trap port, answers informs, and hands each message to the subscriptions
/// of its agent whose version and community (or user) match.
/// </summary>
public sealed class SnmpManager(IOptions<SnmpManagerOptions> options, ILogger<SnmpManager> logger) : ISnmpManager, IDisposable
{
    /// <summary>
    /// The dictionary serves as a set, and its byte values are never read. Subscription is a
    /// record, so two subscriptions with the same manager, observer, agent, version and community
    /// are one key.
    /// </summary>
    private readonly ConcurrentDictionary<Subscription, byte> _subscriptions = new();
    private readonly CancellationTokenSource _cts = new();
    private UdpClient? _udp;

    public IDisposable SubscribeV1(IObserver<ISnmpMessage> observer, string ipAddress, SnmpV1V2Settings settings) =>
        subscribe(new Subscription(this, observer, ipAddress, VersionCode.V1, settings.PublicCommunity));

    public IDisposable SubscribeV2(IObserver<ISnmpMessage> observer, string ipAddress, SnmpV1V2Settings settings) =>
        subscribe(new Subscription(this, observer, ipAddress, VersionCode.V2, settings.PublicCommunity));

    public IDisposable SubscribeV3(IObserver<ISnmpMessage> observer, string ipAddress, SnmpV3Settings settings) =>
        subscribe(new Subscription(this, observer, ipAddress, VersionCode.V3, settings.Username));

    private Subscription subscribe(Subscription subscription)
    {
        // The lock ensures that simultaneous first subscriptions create only one UdpClient and
        // start only one loop. The port is read once, so a later change to the options has no
        // effect.
        lock (_subscriptions)
        {
            if (_udp is null)
            {
                _udp = new UdpClient(new IPEndPoint(IPAddress.Any, options.Value.TrapPort));
                // The task is discarded, and the loop catches its own failures.
                _ = receive(_udp, _cts.Token);
            }
        }
        _subscriptions[subscription] = 0;
        return subscription;
    }

    private async Task receive(UdpClient udp, CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                // Cancelling the token ends this wait with OperationCanceledException, which
                // leaves the loop.
                var packet = await udp.ReceiveAsync(token);
                var message = MessageFactory.Parse(packet.Buffer);
                if (message.Pdu().TypeCode == SnmpType.InformRequestPdu)
                {
                    var pdu = message.Pdu();
                    // The response echoes the request id and variables, with error status and
                    // error index both zero.
                    var answer = new Pdu(SnmpType.ResponsePdu, pdu.RequestId.ToInt32(), 0, 0, pdu.Variables);
                    var bytes = new InformResponse(message.Version, message.Community, answer).ToBytes();
                    await udp.SendAsync(bytes, bytes.Length, packet.RemoteEndPoint);
                }
                // Subscribers are matched on the textual form of the sender's IP address; the port
                // is not used.
                var agent = packet.RemoteEndPoint.Address.ToString();
                var variables = message.Pdu().Variables.Select(v => new SnmpVariable(v.Id, v.Data)).ToList();
                // Enumerating the concurrent dictionary's keys tolerates subscriptions that are
                // added or removed meanwhile.
                foreach (var s in _subscriptions.Keys.Where(s => s.Matches(agent, message)))
                    s.Observer.OnNext(new SnmpMessage(agent, message.Version, variables));
            }
            catch (OperationCanceledException) { return; }
            catch (Exception ex)
            {
                // Parse and send failures affect only the current datagram, and the loop goes on
                // with the next one.
                logger.LogWarning(ex, "SNMP trap not read");
            }
        }
    }

    public void Dispose()
    {
        // Observers are completed first and the socket is closed afterwards. The subscriptions
        // stay in the dictionary.
        foreach (var s in _subscriptions.Keys) s.Observer.OnCompleted();
        _cts.Cancel();
        _udp?.Dispose();
    }

    private sealed class InformResponse(VersionCode version, OctetString community, ISnmpPdu pdu)
        : Lextm.SharpSnmpLib.Messaging.SnmpMessage(version, community, pdu);

    private sealed record Subscription(SnmpManager Manager, IObserver<ISnmpMessage> Observer, string Agent, VersionCode Version, string Community)
        : IDisposable
    {
        /// <summary>
        /// All three comparisons are exact and case-sensitive.
        /// </summary>
        public bool Matches(string agent, Lextm.SharpSnmpLib.Messaging.ISnmpMessage message) => agent == Agent && message.Version == Version && message.Community.ToString() == Community;

        public void Dispose()
        {
            // Because records compare by value, this also removes an equal subscription made by
            // another call.
            Manager._subscriptions.TryRemove(this, out _);
        }
    }
}
