/*
 * Presents the driver's BioSmart API as one facade: the constructor builds a helper for each
 * concern (device discovery, connecting, listening, settings, user sync, commands) around one
 * shared client registry, and each public method forwards to the matching helper. Listening
 * controllers push their data into a single bounded channel owned here, and
 * ReadDataFromControllers is its one consumer. The settings applier is given a delegate rather
 * than a value, so it reads DownloadConfigurationIsCompleted at the moment of each apply call.
 * RecreateApi and Dispose both stop all listening, but only RecreateApi then clears the registry.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.boilerplate.data.model;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.sdk;
using dralaria.driver.biosmart2.module.service;
using dralaria.driver.biosmart2.module.service.db_models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.biosmart2.module.api
{
    public class BioSmartApi : IBiosmartApi, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IControllerClientRegistry _registry;
        private readonly BioSmartApiDeviceDiscovery _deviceDiscovery;
        private readonly BioSmartApiConnectionCoordinator _connectionCoordinator;
        private readonly BioSmartApiListenCoordinator _listenCoordinator;
        private readonly BioSmartApiSettingsApplier _settingsApplier;
        private readonly BioSmartApiUserSync _userSync;
        private readonly BioSmartApiCommandExecutor _commandExecutor;
        private readonly BioSmartOptions _bioSmartOptions;
        /// <summary>
        /// The settings applier reads this through a delegate on every call, so setting it after
        /// construction still changes what later apply calls see.
        /// </summary>
        public bool DownloadConfigurationIsCompleted { get; set; } = false;
        /// <summary>
        /// Holds at most 600 items, and with FullMode.Wait a writer waits for free space instead of
        /// dropping data. SingleWriter is false because every listened controller gets this same
        /// writer. SingleReader matches ReadDataFromControllers being the only consumer. With
        /// AllowSynchronousContinuations off, the reader's continuation does not run on a writer's
        /// thread.
        /// </summary>
        private readonly Channel<object> _channel = Channel.CreateBounded<object>(
            new BoundedChannelOptions(600)
            {
                AllowSynchronousContinuations = false,
                FullMode = BoundedChannelFullMode.Wait,
                SingleReader = true,
                SingleWriter = false
            }
        );

        public BioSmartApi(IBioSmartRepository repository, ILogger<BioSmartApi> logger,
            IControllerClientRegistry registry,
            IStringLocalizer<BioSmart2Driver> localizer,
            IOptions<BioSmartOptions> bioSmartOptions)
        {
            _logger = logger;
            _registry = registry;
            _bioSmartOptions = bioSmartOptions.Value;
            _deviceDiscovery = new BioSmartApiDeviceDiscovery(localizer, logger);
            _connectionCoordinator = new BioSmartApiConnectionCoordinator(registry);
            _listenCoordinator = new BioSmartApiListenCoordinator(registry, logger, _bioSmartOptions);
            _settingsApplier = new BioSmartApiSettingsApplier(
                registry,
                logger,
                () => DownloadConfigurationIsCompleted);
            _userSync = new BioSmartApiUserSync(registry, repository, logger);
            _commandExecutor = new BioSmartApiCommandExecutor(registry, repository);
        }

        public async ValueTask RecreateApi()
        {
            _logger.LogInformation(DriverConsts.LogId, "call ({Method})", nameof(RecreateApi));
            // Listeners are stopped before the registry is cleared, so their clients are dropped
            // only after they have been told to stop.
            await StopListenAllControllers();
            await _registry.ClearAllAsync();
            _logger.LogInformation(DriverConsts.LogId, "call ({Method}). Finished", nameof(RecreateApi));
        }

        /// <summary>
        /// Steps the discovery enumerator by hand because C# does not allow yield return inside a
        /// try block that has a catch. Only MoveNext is guarded, so a device that throws is logged
        /// and skipped while later devices are still yielded.
        /// </summary>
        public IEnumerable<BaseBioSmartObject> GetObjects()
        {
            using var enumerator = _deviceDiscovery.FindDevices().GetEnumerator();
            while (true)
            {
                bool hasNext;
                try
                {
                    hasNext = enumerator.MoveNext();
                }
                catch (Exception ex)
                {
                    _logger.LogError(DriverConsts.LogId, ex, "({Method}). Failed to process device. Skipping", nameof(GetObjects));
                    // Calls MoveNext again on the same enumerator rather than ending the sequence.
                    continue;
                }

                if (!hasNext)
                {
                    yield break;
                }

                yield return enumerator.Current;
            }
        }

        public Task InitializeControllerAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default)
        {
            // The connect timeout comes from options and is given in seconds.
            return _connectionCoordinator.ConnectControllerAsync(controller, _bioSmartOptions.ConnectTimeoutInSeconds, cancellationToken);
        }

        public Task StartListenController(BaseBioSmartController controller, CancellationToken token)
        {
            // All controllers share one writer, so data from every controller lands in the same
            // channel in arrival order.
            return _listenCoordinator.StartListenController(controller, _channel.Writer, token);
        }

        public Task<BaseBioSmartController> StopListenController(BaseBioSmartController controller)
        {
            return _listenCoordinator.StopListenController(controller);
        }

        public Task<BaseBioSmartController> StopListenController(uint serialNumberOfController)
        {
            return _listenCoordinator.StopListenController(serialNumberOfController);
        }

        public Task StopListenAllControllers()
        {
            return _listenCoordinator.StopListenAllControllers();
        }

        /// <summary>
        /// Yields items until the channel completes or the token is cancelled. On cancellation,
        /// ReadAllAsync throws OperationCanceledException. Because the channel is configured for a
        /// single reader, only one caller should enumerate this at a time.
        /// </summary>
        public async IAsyncEnumerable<object> ReadDataFromControllers([EnumeratorCancellation] CancellationToken token)
        {
            await foreach (var item in _channel.Reader.ReadAllAsync(token))
            {
                yield return item;
            }
        }

        public Task<object?> ExecuteCommandAsync(BaseBioSmartObject device, string actionId, Dictionary<string, object> actionSettings, CancellationToken cancellationToken = default)
        {
            return _commandExecutor.ExecuteCommandAsync(device, actionId, actionSettings, cancellationToken);
        }

        public Task ApplyControllerSettingsAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default)
        {
            return _settingsApplier.ApplyControllerSettingsAsync(controller, cancellationToken);
        }

        public Task ApplyReaderSettingsAsync(BaseBioSmartReader reader, CancellationToken cancellationToken = default)
        {
            return _settingsApplier.ApplyReaderSettingsAsync(reader, cancellationToken);
        }

        public Task ApplyInputSettingsAsync(BaseBioSmartInput input, CancellationToken cancellationToken = default)
        {
            return _settingsApplier.ApplyInputSettingsAsync(input, cancellationToken);
        }

        public Task ApplyOutputSettingsAsync(BaseBioSmartOutput output, CancellationToken cancellationToken = default)
        {
            return _settingsApplier.ApplyOutputSettingsAsync(output, cancellationToken);
        }

        public Task ApplyPendingSettingsAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default)
        {
            return _settingsApplier.ApplyPendingSettingsAsync(controller, cancellationToken);
        }

        public BaseBioSmartControlReader? GetControlReader(BaseBioSmartReader reader)
        {
            var client = _registry.GetOrCreateClientForDevice(reader);
            // Blocks on the async call so this method can stay synchronous.
            var (embeddedReader, sdkClient) = client.TryCreateControlReaderAsync(reader, CancellationToken.None).GetAwaiter().GetResult();
            // A missing embedded reader yields null, and no wrapper is created.
            if (embeddedReader == null)
            {
                return null;
            }

            // Wraps the client, the reader's serial number, the embedded reader and the SDK client
            // together in one object.
            return new ControllerMarshalledBioSmartControlReader(client, reader.SerialNumber, embeddedReader, sdkClient);
        }

        public ValueTask WriteUserToReader(BaseBioSmartReader reader, Person person, Timezone timezone, CancellationToken token)
        {
            return _userSync.WriteUserToReader(reader, person, timezone, token);
        }

        public ValueTask DeleteUserFromReader(BaseBioSmartReader reader, Person person, CancellationToken token)
        {
            return _userSync.DeleteUserFromReader(reader, person, token);
        }

        public ValueTask ResetControllerWithChildren(BaseBioSmartController controller, BaseBioSmartReader[] readers, CancellationToken token)
        {
            return _userSync.ResetControllerWithChildren(controller, readers, token);
        }

        public void Dispose()
        {
            // Blocks until all listeners have stopped. The registry is left as it is here, unlike
            // in RecreateApi.
            StopListenAllControllers().GetAwaiter().GetResult();
        }
    }
}
