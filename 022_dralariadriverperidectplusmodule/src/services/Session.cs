/*
 * Runs the connection lifecycle of one device tree. A retry loop connects through the API, then
 * races a disconnect watcher against a state poller. When either one finishes or fails, the loop
 * stops both, reports the error on the bus and retries after 2 seconds. The poller reads device
 * state and mode each interval and pushes states to the root, to each line controller and to each
 * detector found among the root's children. Connection changes are written to the root as
 * CONNECTED or DISCONNECTED, and the tree is set to DISCONNECTED when the loop ends.
 */
using AutoMapper;
using dralaria.driver.peridect_plus.lib.@internal;
using dralaria.driver.peridect_plus.module.api.impl;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.units.children;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.Localization;
using dralaria.driver.peridect_plus.exceptions;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net.Http;
using dralaria.primitives.poco.models;
using dralaria.driver.peridect_plus.module.interfaces;

namespace dralaria.driver.peridect_plus.module.services
{
    public sealed class Session : ISession
    {
        private readonly ILogger _logger;

        private readonly IStringLocalizer _localizer;

        private readonly PeridectPlusOptions _options;

        public IPeridectPlusApi Api { get; private set; }

        public Session(
            IPeridectPlusApi peridectApi,
            IOptions<PeridectPlusOptions> options,
            IStringLocalizer<Session> localizer,
            ILogger<Session> logger
        )
        {
            Api = peridectApi;

            _options = options.Value;

            _logger = logger;

            _localizer = localizer;
        }

        public async ValueTask Start(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
        {
            var connectionSettigns = root.GetRootSettigs();

            // Holds the previous error so that a repeat, as judged by IsSameException, is not
            // reported again; this blank exception stands in the comparison before any real error
            // has occurred.
            Exception lastException = new();

            while (!token.IsCancellationRequested)
            {
                using CancellationTokenSource localCts = CancellationTokenSource.CreateLinkedTokenSource(token);

                try
                {
                    // Returns once Connect yields true, after the root is marked connected, or
                    // once the stream ends after an initial false.
                    await processConnect(root, bus, connectionSettigns, localCts.Token);

                    // The inner await unwraps whichever task finished first, so an exception from
                    // either the watcher or the poller is rethrown here. The other task keeps
                    // running until localCts is cancelled below.
                    await await Task.WhenAny(
                        processDisconnect(root, bus, connectionSettigns, localCts.Token),
                        processStates(root, bus, localCts.Token)
                    );
                }
                catch (OperationCanceledException) { }
                catch (Exception ex)
                {
                    _logger.LogError(Driver.LogId, "Error: {0}", ex);

                    // A SocketException inside the error marks the tree disconnected every time.
                    // Otherwise, an error matching the previous one is skipped, an HTTP error is
                    // reported through its status code, an InvalidValueException is reported with
                    // its message, and anything else is only logged.
                    await (ex.InnerException is SocketException
                        ? setDisconnected(root, bus)
                        : (lastException.IsSameException(ex)
                            ? Task.CompletedTask
                            : ex is HttpRequestException httpRequestException
                                ? notifyHttpError(httpRequestException, root, bus)
                                : ex is InvalidValueException invalidValueException
                                    ? notifyError(invalidValueException.Message, root, bus)
                                    : Task.CompletedTask
                            )
                        );

                    lastException = ex;
                }
                // Stops whichever of the watcher and poller is still running before the next
                // attempt starts.
                localCts.Cancel();
                // The continuation swallows the cancellation of the 2-second pause. Cancelling the
                // session token then ends the loop normally instead of throwing past the final
                // disconnect.
                await Task.Delay(2000, token)
                    .ContinueWith((Task t) => { });
            }

            await setDisconnected(root, bus);
        }

        private async Task processConnect(IUnit root, IDataBus<IIxrarenModel> bus, RootSettings settings, CancellationToken token)
        {
            await foreach (var connected in Api.Connect(settings, token))
            {
                if (connected)
                {
                    await setConnected(root, bus);
                    return;
                }
            }
        }

        /// <summary>
        /// Opens a second Connect stream on the same settings. It completes after marking the tree
        /// disconnected once a later version request fails.
        /// </summary>
        private async Task processDisconnect(IUnit root, IDataBus<IIxrarenModel> bus, RootSettings settings, CancellationToken token)
        {
            await foreach (var connected in Api.Connect(settings, token))
            {
                if (!connected)
                {
                    await setDisconnected(root, bus);
                    return;
                }
            }
        }

        private async Task processStates(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
        {
            // Both wrappers are disposed when polling stops; they sit over the API's shared REST
            // client.
            using var stateApi = Api.GetStateApi();
            using var monitoridApi = Api.GetMonitoringApi();

            while (!token.IsCancellationRequested)
            {
                // State and mode are fetched one after the other. A failed result for either
                // throws, which ends this task and, through WhenAny in Start, the current
                // connection attempt.
                var stateApiResult = await stateApi.GetState(token);
                var modeTask = await monitoridApi.GetMode(token);

                if (!stateApiResult.IsOK)
                {
                    throw new CoreException("Failed to get states", CoreError.Internal);
                }

                if (!modeTask.IsOK)
                {
                    throw new CoreException("Failed to get mode", CoreError.Internal);
                }

                var state = stateApiResult.Result;

                var mode = modeTask.Result;

                await root.SetState(bus, _localizer, mode.GetState(), token);

                // Controllers are addressed 1 and 2, and each address picks its entry in
                // LcpDspCount at index address minus 1.
                await setLcpStates(1, state, root, bus, token);
                await setLcpStates(2, state, root, bus, token);

                // A cancelled token makes this delay throw, and Start catches that as an
                // OperationCanceledException.
                await Task.Delay(_options.StatePollingInterval, token);
            }
        }

        private async Task setLcpStates(int address, PeridectState state, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
        {
            // A controller with no counted detectors is skipped entirely, detectors included.
            if (state.LcpDspCount[address - 1] == 0)
            {
                return;
            }

            var unit = root.GetNode(x => x is LineController controller && controller.Address == address);

            if (unit is IBaseUnit lcp)
            {
                // The check runs over every analog value of both controllers, not only this one's.
                // When all of them are 255, the controller gets LINE_BREAK instead of its computed
                // states.
                if (state.SensorsAnalog.All(x => x == 255))
                {
                    await lcp.SetState(bus, _localizer, "LINE_BREAK", token);
                }
                else
                {
                    foreach (var item in lcp.GetLcpStates(state))
                    {
                        await lcp.SetState(bus, _localizer, item, token);
                    }
                }

                // Falls back to 0 when the root settings hold no sensitivity_level.
                byte level = root.Settings.Get<byte>("sensitivity_level", 0);

                await setDetectorStates(state, level, lcp, bus, token);
            }
            else
            {
                _logger.LogWarning(Driver.LogId, "State of non-existent unit. Address: {0}. InternalType: {1}", address, "DRALARIA_PERIDECT_PLUS_LINE_CONTROLLER");
            }
        }

        private async Task setDetectorStates(PeridectState state, byte level, IBaseUnit lcp, IDataBus<IIxrarenModel> bus, CancellationToken token)
        {
            bool isLcpActive = lcp.IsActiveStates("ACTIVE");

            // Pairs each analog value with its position in the combined list for both controllers.
            var values = state.SensorsAnalog.Select((x, i) => (value: x, i));

            // Controller 1 takes the first LcpDspCount[0] entries, and controller 2 skips those
            // and takes the next LcpDspCount[1]. For counts of 3 and 2, controller 1 gets indexes
            // 0 to 2 and controller 2 gets indexes 3 and 4.
            values = lcp.Address == 1
                ? values.Take(state.LcpDspCount[0])
                : values.Skip(state.LcpDspCount[0]).Take(state.LcpDspCount[1]);

            foreach (var (_, address) in values)
            {
                // Detector addresses are 1-based and are matched against that combined index. In
                // the example above, the detector with Address 4 under controller 2 takes index 3.
                IUnit node = lcp.GetNode(x => x is Detector detector && (detector.Address - 1) == address);

                if (node is IBaseUnit detector)
                {
                    // The computed states depend on whether the controller is ACTIVE, the
                    // sensitivity level and the whole device state.
                    var detectorStates = detector.GetDetectorStates(isLcpActive, level, state);

                    foreach (var item in detectorStates)
                    {
                        await detector.SetState(bus, _localizer, item, token);
                    }
                }
                else
                {
                    _logger.LogWarning(Driver.LogId, "State of non-existent unit. Address: {0}. InternalType: {1}", address, "DRALARIA_PERIDECT_PLUS_DETECTOR");
                }
            }
        }

        private async Task setConnected(IUnit root, IDataBus<IIxrarenModel> bus)
        {
            // CancellationToken.None lets this write complete even after the session token is
            // cancelled.
            await root.SetState(bus, _localizer, "CONNECTED", "CONNECTED", CancellationToken.None);
        }

        private async Task setDisconnected(IUnit root, IDataBus<IIxrarenModel> bus)
        {
            await root.SetState(bus, _localizer, "DISCONNECTED", "DISCONNECTED", CancellationToken.None);
            // After the root is marked disconnected, its children are reset to their initial
            // states so no detector keeps a state from the lost connection.
            await root.SetInitChildStates(bus, _localizer, CancellationToken.None);
        }

        private async Task notifyHttpError(HttpRequestException ex, IUnit root, IDataBus<IIxrarenModel> bus)
        {
            // When the error carries no response status code, nothing is reported.
            if (ex.StatusCode is not HttpStatusCode statusCode)
            {
                return;
            }

            await notifyError(_localizer.GetHttpErrorLocalization(statusCode), root, bus);
        }

        private async Task notifyError(string message, IUnit root, IDataBus<IIxrarenModel> bus)
        {
            var localizer = _localizer;

            var error = root.CreateLocalizedEvent("ERROR", localizer, message);

            // An event whose localized description is empty is dropped instead of written to the
            // bus.
            if (!string.IsNullOrEmpty(error.Description))
                await bus.Write(error);
        }

        public void Dispose()
        {
            // Disposing the API also releases the REST client shared by every wrapper it created.
            Api.Dispose();
        }
    }
}
