using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.biosmart2.module.sdk
{
    /// <summary>
    /// Keeps one client per controller serial plus a two-way map between controllers and their
    /// child modules; every map access happens under _mapLock.
    /// </summary>
    public sealed class ControllerClientRegistry : IControllerClientRegistry, IDisposable
    {
        private readonly ILogger _logger;
        private readonly Dictionary<uint, ControllerClient> _clientsByControllerSerial;
        private readonly Dictionary<uint, uint[]> _childrenByControllerSerial;
        private readonly Dictionary<uint, uint> _childToControllerSerial;
        private readonly object _mapLock = new object();

        public ControllerClientRegistry(ILogger<BioSmartApi> logger)
        {
            _logger = logger;
            _clientsByControllerSerial = new Dictionary<uint, ControllerClient>();
            _childrenByControllerSerial = new Dictionary<uint, uint[]>();
            _childToControllerSerial = new Dictionary<uint, uint>();
        }

        public async Task ClearAllAsync(CancellationToken cancellationToken = default)
        {
            // The maps are emptied under the lock, but clients are shut down outside it, so an
            // await never runs while the lock is held.
            ControllerClient[] snapshot;
            lock (_mapLock)
            {
                _logger.LogInformation(DriverConsts.LogId, "call ({Method}). Count of clients = {Count}", nameof(ClearAllAsync), _clientsByControllerSerial.Count);
                snapshot = _clientsByControllerSerial.Values.ToArray();
                _clientsByControllerSerial.Clear();
                _childrenByControllerSerial.Clear();
                _childToControllerSerial.Clear();
            }

            // Each client is shut down on its own; one failure is logged and does not stop the
            // others from being shut down.
            foreach (var client in snapshot)
            {
                try
                {
                    await client.ShutdownAsync();
                    client.Dispose();
                    _logger.LogInformation(DriverConsts.LogId, "({Method}). Successfully shut down client for controller serial = {Serial}", nameof(ClearAllAsync), client.ControllerSerial);
                }
                catch (Exception ex)
                {
                    _logger.LogError(DriverConsts.LogId, ex, "({Method}). Failed to shut down client for controller serial = {Serial}", nameof(ClearAllAsync), client.ControllerSerial);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ControllerClient"/> for the specified controller serial number — or creates one.
        /// Thread-safe; if the client doesn't exist, it's created and registered.
        /// </summary>
        public ControllerClient GetOrCreateClient(
            uint controllerSerial)
        {
            // The lookup and the insert share one lock, so two callers asking for the same serial
            // always get the same instance.
            lock (_mapLock)
            {
                if (_clientsByControllerSerial.TryGetValue(controllerSerial, out var existing))
                    return existing;

                var client = new ControllerClient(controllerSerial, _logger);
                _clientsByControllerSerial[controllerSerial] = client;
                return client;
            }
        }

        /// <summary>
        /// Gets or creates a <see cref="ControllerClient"/> based on a device object.
        /// If the device is the controller itself (root), its own serial is used.
        /// If the device is a child (IN/RELAY), the serial is resolved through the mapping.
        /// </summary>
        public ControllerClient GetOrCreateClientForDevice(BaseBioSmartObject device)
        {
            // A device already known as a controller or as a mapped child reuses the registered
            // client; otherwise its controller serial is resolved from the device itself.
            if (TryGetClientForDevice(device.SerialNumber, out var existing, out _) && existing != null)
                return existing;

            var controllerSerial = ControllerClient.ResolveControllerSerial(device);
            return GetOrCreateClient(controllerSerial);
        }

        public async Task RemoveClientAsync(uint controllerSerial, CancellationToken cancellationToken = default)
        {
            ControllerClient? client;
            lock (_mapLock)
            {
                // An unknown serial returns at once, so calling this twice is harmless.
                if (!_clientsByControllerSerial.Remove(controllerSerial, out client))
                    return;

                _childrenByControllerSerial.Remove(controllerSerial);

                // The keys are copied to an array first because removing entries while enumerating
                // the dictionary would throw.
                var childKeys = _childToControllerSerial
                    .Where(kv => kv.Value == controllerSerial)
                    .Select(kv => kv.Key)
                    .ToArray();
                foreach (var k in childKeys)
                    _childToControllerSerial.Remove(k);
            }

            // Shutdown happens after the lock is released, for the same reason as in
            // ClearAllAsync.
            if (client != null)
            {
                await client.ShutdownAsync();
                client.Dispose();
            }
        }

        public bool TryGetClient(uint controllerSerial, out ControllerClient client)
        {
            lock (_mapLock)
            {
                return _clientsByControllerSerial.TryGetValue(controllerSerial, out client!);
            }
        }

        /// <summary>
        /// Attempts to find the <see cref="ControllerClient"/> responsible for the specified device.
        /// Works both for the controller itself (root) and for its child modules.
        /// </summary>
        /// <param name="deviceSerial">Serial number of the queried device.</param>
        /// <param name="client">The found client (or null).</param>
        /// <param name="controllerSerial">Serial number of the controller the device belongs to.</param>
        public bool TryGetClientForDevice(uint deviceSerial, out ControllerClient client, out uint controllerSerial)
        {
            lock (_mapLock)
            {
                // A controller serial is checked before the child map, so a serial present in both
                // resolves to itself.
                if (_clientsByControllerSerial.TryGetValue(deviceSerial, out client!))
                {
                    controllerSerial = deviceSerial;
                    return true;
                }
                // A child whose controller has no registered client yields false, even though the
                // mapping exists.
                if (_childToControllerSerial.TryGetValue(deviceSerial, out controllerSerial) && _clientsByControllerSerial.TryGetValue(controllerSerial, out client!))
                {
                    return true;
                }
            }

            // On failure the outputs are null and 0, so callers must check the return value before
            // using them.
            client = null!;
            controllerSerial = 0;
            return false;
        }

        /// <summary>
        /// Registers a mapping: which child modules belong to the specified controller.
        /// </summary>
        public void RegisterChildMapping(uint controllerSerial, uint[] childSerials)
        {
            lock (_mapLock)
            {
                // The child list is replaced, but children from an earlier call that are missing
                // from the new list keep their old entry in the reverse map.
                _childrenByControllerSerial[controllerSerial] = childSerials;
                foreach (var child in childSerials)
                    _childToControllerSerial[child] = controllerSerial;
            }
        }

        /// <summary>
        /// Attempts to get the child serial numbers registered for the specified controller.
        /// </summary>
        public bool TryGetChildSerials(uint controllerSerial, out uint[] childSerials)
        {
            lock (_mapLock)
            {
                return _childrenByControllerSerial.TryGetValue(controllerSerial, out childSerials!);
            }
        }

        public void Dispose()
        {
            // Blocks synchronously on the async shutdown, because Dispose cannot be awaited.
            ClearAllAsync().GetAwaiter().GetResult();
        }
    }
}
