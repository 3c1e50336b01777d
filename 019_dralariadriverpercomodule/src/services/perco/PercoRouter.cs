/*
 * Routes incoming controller WebSocket connections to subscribers registered by IP address.
 * Subscribers sit in a concurrent map with one entry per address. A subscriber registered under
 * IPAddress.Any receives every connection, in addition to any subscriber for the exact address.
 */
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;

namespace dralaria.driver.perco.module.services.perco
{
    public class PercoRouter : IPercoRouter
    {
        private readonly ILogger<PercoRouter> _logger;
        private readonly ConcurrentDictionary<IPAddress, ITransportConsumer> _connections = new();

        public PercoRouter(ILogger<PercoRouter> logger)
        {
            _logger = logger;
        }

        /// <inheritdoc/> 
        public T RemoveSubscriber<T>(T transportConsumer)
            where T : ITransportConsumer
        {
            var ip = transportConsumer.Address;

            _logger.LogInformation(DriverConsts.LogId, "Remove subscriber: {addr}", ip);

            // Removes whatever is stored under this address, which may be a different instance
            // from the one passed. The result is default when nothing was there or the stored
            // consumer is not a T.
            _ = _connections.TryRemove(transportConsumer.Address, out var v);

            if (v is T s)
                return s;

            return default;
        }

        /// <inheritdoc/> 
        public async Task ShareConnect(IPAddress ip, WebSocket ws, CancellationToken token)
        {
            _logger.LogDebug(DriverConsts.LogId, "Perco controller share connect: {ip}", ip);

            if (_connections.ContainsKey(ip))
                await _connections[ip].PushConnect(ip, ws, token);

            if (_connections.ContainsKey(IPAddress.Any))
                await _connections[IPAddress.Any].PushConnect(ip, ws, token);

            // The one-second wait runs after every share, whether or not any subscriber matched,
            // and throws if the token is cancelled.
            await Task.Delay(TimeSpan.FromSeconds(1), token);
        }

        /// <inheritdoc/> 
        public T Subscribe<T>(T consumer)
            where T : ITransportConsumer
        {
            var ip = consumer.Address;

            _logger.LogInformation(DriverConsts.LogId, "Add subscriber: {addr}", ip);

            // Indexer assignment replaces any consumer already registered for the same address.
            _ = _connections[consumer.Address] = consumer;

            return consumer;
        }
    }
}
