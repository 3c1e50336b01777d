/*
 * Runs a BACnet/IP server over UDP. It answers Who-Is broadcasts with I-Am when the configured
 * device ID is in range, and passes ReadProperty requests to the read-property handler. RunAsync
 * checks whether the unit enables the server, builds the transport and client, wires both request
 * handlers, starts the client, awaits ServerStarted, then waits until cancelled. Binary input
 * setup and online/offline changes go to the device manager. Dispose cancels the wait and disposes
 * the client.
 */
using dralaria.driver.bacnet_server.module.api.interfaces;
using dralaria.driver.bacnet_server.module.api.models;
using dralaria.driver.bacnet_server.module.consts;
using dralaria.driver.bacnet_server.module.handlers;
using dralaria.driver.bacnet_server.module.models;
using dralaria.driver.bacnet_server.module.services;
using dralaria.primitives.poco.interfaces;
using System.IO.BACnet;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bacnet_server.module.api
{
    public class BacnetServerApi : IBacnetServerApi
    {
        private readonly ILogger _logger;
        private readonly IUnit _unit;
        private readonly ServerSettings _settings;
        private readonly DeviceManager _deviceManager;
        private readonly ReadPropertyHandler _readPropertyHandler;

        /// <summary>
        /// Created only in RunAsync, so Dispose before RunAsync, or with the server disabled, has
        /// no client to dispose.
        /// </summary>
        private BacnetClient? _bacnetClient;
        /// <summary>
        /// Linked to the RunAsync token so that Dispose can also end the final wait.
        /// </summary>
        private CancellationTokenSource? _cts;

        private bool _disposed;
        public event Func<CancellationToken, Task>? ServerStarted;

        public BacnetServerApi(ILogger logger, ServerSettings settings, IUnit unit, DeviceManager deviceManager, ReadPropertyHandler propertyHandler)
        {
            _logger = logger;
            _settings = settings;
            _unit = unit;
            _deviceManager = deviceManager;
            _readPropertyHandler = propertyHandler;
        }

        public async ValueTask RunAsync(CancellationToken token)
        {
            // A missing setting counts as 1 (enabled), and any other value disables the server.
            if (_unit.Settings.Get(DriverProperties.SERVER_ENABLED, 1) != 1)
            {
                _logger.LogTrace(
                    DriverConst.LOG_ID,
                    "Bacnet server disabled");
                // This branch has no catch, so cancellation reaches the caller as a
                // TaskCanceledException.
                await Task.Delay(-1, token);
                return;
            }

            _logger.LogDebug(
                DriverConst.LOG_ID,
                "Starting server on {port}, device ID: {device_id}",
                _settings.Port,
                _settings.DeviceId);
            BacnetIpUdpProtocolTransport bacnetTransport = new(_settings.Port, false, false, 1472, "");
            // Requests sent by this client wait 1000 ms per attempt, with 3 retries.
            _bacnetClient = new BacnetClient(bacnetTransport, timeout: 1000, retries: 3);

            _bacnetClient.OnWhoIs += (sender, adr, lowLimit, highLimit) =>
            {
                // A limit of -1 means the Who-Is gave no range. For example, with device ID 100, a
                // request for 0..50 gets no reply, while 50..150 or -1/-1 gets an I-Am.
                if ((lowLimit <= _settings.DeviceId || lowLimit == -1) &&
                    (highLimit >= _settings.DeviceId || highLimit == -1))
                {
                    //! Responding with a I-Am
                    _logger.LogTrace(
                        DriverConst.LOG_ID,
                        "Responding to WhoIs from {adr}",
                        adr);
                    _bacnetClient.Iam((uint)_settings.DeviceId, 0, adr);
                }
            };

            _bacnetClient.OnReadPropertyRequest += (sender, adr, invokeId, objectId, property, maxSegments) =>
            {

                // When the handler returns false, the else path below runs, whatever the object or
                // property was.
                if (_readPropertyHandler.Handle(objectId, property, out var values))
                {
                    _bacnetClient.ReadPropertyResponse(adr, invokeId, null, objectId, property, values);
                    return;
                }  
                // Every request the handler rejects gets the same unknown-object error, including
                // a known object asked for an unsupported property.
                _bacnetClient.ErrorResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY, invokeId, BacnetErrorClasses.ERROR_CLASS_OBJECT, BacnetErrorCodes.ERROR_CODE_UNKNOWN_OBJECT);
            };

            // Both handlers are attached before Start, so the client has them from its first
            // request.
            _bacnetClient.Start();

            _logger.LogTrace(
                DriverConst.LOG_ID,
                "Bacnet server started");

            if (ServerStarted is not null)
            {
                // For a multicast event, Invoke returns only the last subscriber's task, so only
                // that one is awaited.
                await ServerStarted?.Invoke(token)!;
            }

            _cts = CancellationTokenSource.CreateLinkedTokenSource(token);

            try
            {
                // Cancelling the caller's token or calling Dispose ends this wait. The exception
                // is caught below, so RunAsync then returns normally.
                await Task.Delay(-1, _cts.Token);
            }
            catch (OperationCanceledException)
            {
                _logger.LogInformation(
                    DriverConst.LOG_ID,
                    "Bacnet server stopping");
            }
        }

        /// <summary>
        /// Runs synchronously. It uses the configured device ID and name, so the settings passed to
        /// the constructor decide which device is set up.
        /// </summary>
        public Task InitializeBinaryInputs(int count)
        {
            _deviceManager.Initialize(
                deviceId: (uint)_settings.DeviceId, 
                deviceName: _settings.DeviceName, 
                count: count);
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            // Repeated Dispose calls do nothing after the first.
            if (_disposed)
                return;
            _disposed = true;

            _cts?.Cancel();
            _bacnetClient?.Dispose();
        }

        public Task<ApiResult> SetBinaryInputOnline(int instance)
        {
            _deviceManager.SetBinaryInputState((uint)instance, true);
            // Always reports success with an empty description, because the device manager call
            // returns no result to check.
            return Task.FromResult(new ApiResult(true, string.Empty));
        }

        public Task<ApiResult> SetBinaryInputOffline(int instance)
        {
            _deviceManager.SetBinaryInputState((uint)instance, false);
            return Task.FromResult(new ApiResult(true, string.Empty));
        }
    }
}
