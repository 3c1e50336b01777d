/*
 * Connects BioSmart controllers and their child units to the driver core and keeps the core's unit
 * tree in step with the hardware. DownloadConfiguration builds the tree from the objects the API
 * reports, attaching each unit under its controller. PostInitialize resolves a fresh API, resets
 * every unit's state, starts a background reconnect loop and then turns the API's stream of
 * events, states and exceptions into data-bus messages. That loop and the exception handler share
 * a concurrent map of controllers waiting for reconnection. PerformAction and UpdateSettings
 * forward commands and settings to the API, and a settings change on the root restarts
 * PostInitialize.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.api.models.implements;
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.exceptions;
using dralaria.driver.biosmart2.module.extensions;
using dralaria.driver.biosmart2.module.service.db_models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.@extension;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.biosmart2.module.service
{
    public class BioSmart2Driver : Driver<IBiosmartApi>
    {
        private readonly IBioSmartRepository _bioSmartRepository;
        /// <summary>
        /// Used only to resolve a new IBiosmartApi each time PostInitialize runs, so a restart
        /// never reuses the previous API instance.
        /// </summary>
        private readonly IServiceProvider _provider;
        /// <summary>
        /// Options are read once at construction, so delay values changed later take effect only in
        /// a new driver instance.
        /// </summary>
        private readonly BioSmartOptions _bioSmartOptions;

        public override string Brand => "BioSmart";
        public override string Model => "BioSmart";
        public override string Version => "1.0.0";
        public override string AsmName => "dralaria.driver.biosmart2";
        public override string ServiceOwner => "AX_BIOSMART";

        public BioSmart2Driver(
            ILogger<BioSmart2Driver> logger,
            IMediator mediator,
            IServiceProvider provider,
            IStringLocalizer<BioSmart2Driver> stringLocalizer,
            IBioSmartRepository bioSmartRepository,
            IOptions<BioSmartOptions> bioSmartOptions
            ) : base(logger, mediator, stringLocalizer) {
            _bioSmartRepository = bioSmartRepository;
            _provider = provider;
            _bioSmartOptions = bioSmartOptions.Value;
        }

        /// <summary>
        /// Yields (parent uid, unit) pairs: the root first with an empty parent, then one pair per
        /// object from api.GetObjects(). Units are constructed in the order the API returns them.
        /// </summary>
        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
            RootNode<IBiosmartApi> root, 
            IUnit unit, 
            [EnumeratorCancellation] CancellationToken token
        ) {
            IBiosmartApi api = root.DeviceLogic 
                               ?? throw new CoreException("Service cannot be initialized", CoreError.InternalError);

            // The API is rebuilt before enumeration, so objects come from a fresh connection
            // rather than the one PostInitialize may be holding.
            await api.RecreateApi();

            api.DownloadConfigurationIsCompleted = false; //This parameter to prevent sending errors'n'events through ixraren core
            
            // Default root settings from a new BioSmartRoot overwrite any existing values under
            // the same keys.
            foreach ((string key, object value) in new BioSmartRoot().ToIxrarenSettings()) {
                root.Settings.Set(key, value);
            }

            yield return (string.Empty, root); // Send first event to provide ixraren core white result of Initial handler flow

            int unitsCount = 0;
            var controllerUids = new Dictionary<uint, string>(); // The first unit of a serial in this download is its controller
            foreach (var bss in api.GetObjects()) {
                string uid = string.Empty;
                // A child object must follow its parent controller in the API's order. If the
                // parent serial has not been seen earlier in this download, the lookup yields null
                // and InvalidOperationException aborts the whole enumeration.
                if (bss.SerialNumberOfParent.HasValue) {
                    uid = controllerUids.GetValueOrDefault(bss.SerialNumberOfParent.Value)
                          ?? throw new InvalidOperationException();
                }
                else {
                    // A top-level object whose serial already exists in the tree is placed under
                    // the node that currently holds that existing unit. An unknown serial is
                    // placed directly under the root.
                    var existedUnit = root.GetBioSmartObjectBySerialNumber(bss.SerialNumber);
                    if (existedUnit != null) {
                        uid = root.GetNode(node => node.GetChild(existedUnit.Uid) != null)!.Uid;
                    }
                    else {
                        uid = root.Uid;
                    }
                }

                // The localized name is looked up by the object's key, and its settings come from
                // its own ToIxrarenSettings conversion.
                var constructUnit = await ConstructUnit(
                    uid, 
                    bss.InternalType, 
                    Localizer[bss.LocalizationNameKey], 
                    bss.ToIxrarenSettings(), 
                    root
                );
                // TryAdd keeps the first unit of each serial, so later objects with the same
                // serial cannot redirect where children attach. Children find their parent uid
                // here through SerialNumberOfParent.
                controllerUids.TryAdd(bss.SerialNumber, constructUnit!.Uid);
                unitsCount++;
                yield return (uid,constructUnit);
            }
            
            // An empty device list is reported as an error event carrying the count of zero, but
            // the download itself still completes normally.
            if (unitsCount == 0) {
                var evSysInfo = EventExtension.CreateErrorEvent(root, Localizer, 
                    string.Format(Localizer["devices_found_msg"], unitsCount));
                await root.DataBus.Write(evSysInfo,token);
            }

            api.DownloadConfigurationIsCompleted = true; // Restore since firstly all nodes should be sent
        }

        /// <summary>
        /// A BioSmartException becomes an EVENT_ACTION_FAILED event on the acted-on unit, and any
        /// other exception propagates to the caller. On success the event is raised on the root and
        /// carries the API's response object.
        /// </summary>
        protected override async Task<IMessage?> PerformAction(RootNode<IBiosmartApi> root, IUnit unit,
            IAction action, CancellationToken token) {
            IBiosmartApi api = root.DeviceLogic
                               ?? throw new CoreException("Service cannot be initialized", CoreError.InternalError);

            var bss = BaseBioSmartObject.Create(unit);
            try {
                object resp = await api.ExecuteCommandAsync(bss, action.Id, action.Settings.ToDictionary(), token);
                return root.CreateExecutedCommandEvent(action.Id, Localizer, true, resp);
            }
            catch (BioSmartException bioSmartException) {
                return unit.CreateEvent("EVENT_ACTION_FAILED",
                    Localizer["EVENT_ACTION_FAILED".ToLower()],
                    bioSmartException.GetErrorMessage(Localizer)
                );
            }
        }

        /// <summary>
        /// Runs until the token is cancelled. It resets unit states, starts reconnection in the
        /// background, then loops reading the controller stream and pausing between restarts.
        /// </summary>
        protected override async ValueTask PostInitialize(RootNode<IBiosmartApi> root, CancellationToken token) {
            // A new API is resolved from the container and attached to the root on every run.
            // DeviceLogic therefore refers to this instance for the other methods.
            var api = _provider.GetService<IBiosmartApi>() 
                      ?? throw new CoreException("Service cannot be found", CoreError.InternalError);
            await root.SetupApi(api);

            api.DownloadConfigurationIsCompleted = true;
            var istate = root.SetState(Localizer, "STATE_ADDED");
            await root.DataBus.Write(istate, token);

            // The seconds value is cast to int before being scaled to milliseconds, so 3 gives a
            // 3000 ms pause between restarts of the read loop.
            var delay = (int)_bioSmartOptions.ReadRestartDelayInSeconds * 1000;
            
            // Init units
            var disconnectedControllersMap = new ConcurrentDictionary<uint, BaseBioSmartController>();
            // Every child starts as STATE_UNKNOWN in both its state and its param_state setting.
            // Later state reports are compared against these values in processState. Every
            // controller begins as disconnected so the reconnect loop will initialize it.
            foreach (var unit in root.GetChildren()) {
                var bioSmartObject = BaseBioSmartObject.Create(unit);
                var state = unit.SetState(Localizer, "STATE_UNKNOWN");
                unit.Settings.Set("param_state", DriverStates.GetStateCodeById("STATE_UNKNOWN"));
                await root.DataBus.Write(state, token);
                if (bioSmartObject is BaseBioSmartController initializedController) {
                    disconnectedControllersMap[initializedController.SerialNumber] = initializedController;
                }
            }
            var evInfo = root.CreateSysInfoEvent(Localizer, 
                string.Format(Localizer["controllers_in_config_msg"], disconnectedControllersMap.Count()));
            await root.DataBus.Write(evInfo, default);
            
            // The returned task is not awaited, so reconnection runs alongside the read loop
            // below. The two share disconnectedControllersMap, which is why it is a
            // ConcurrentDictionary.
            reconnectToControllers(root, disconnectedControllersMap, token);
            
            while (!token.IsCancellationRequested) {
                try {
                    // Items arrive as a mixed stream and are dispatched by runtime type. The
                    // BioSmartEvent and BaseBioSmartState cases precede the general Exception case
                    // because the first matching case wins.
                    await foreach (var val in api.ReadDataFromControllers(token)) {
                        switch (val) {
                            case BioSmartEvent bioSmartEvent: {
                                await processEvent(root, bioSmartEvent, token);
                                break;
                            }
                            case BaseBioSmartState bioSmartState: {
                                await processState(root, bioSmartState, token);
                                break;
                            }
                            case BioSmartException bioSmartException: {
                                // A streamed BioSmartException is handled without leaving the
                                // stream. Exceptions thrown by processEvent or processState
                                // instead end the stream and are caught below.
                                processBioSmartException(root, bioSmartException, disconnectedControllersMap, token);
                                break;
                            }
                            case OperationCanceledException operationCanceledException: {
                                // Ignored
                                continue;
                            }
                            case Exception exc: {
                                Logger.LogTrace(DriverConsts.LogId, exc, exc.Message);
                                break;
                            }
                        }
                    }
                }
                catch (BioSmartObjectNotFoundException noSuchControllerException) {
                    // Serial number does not exist in biosmart.dll (was provided by report or settings, BioSmartObjectNotFound).
                    // Stop listen controller if already running
                    Logger.LogError(DriverConsts.LogId, noSuchControllerException.Message);
                    // Listening stops only for the serial carried by the exception. The outer loop
                    // then pauses and reopens the stream.
                    await api.StopListenController(noSuchControllerException.SerialNumber);
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested) {
                    Logger.LogInformation(DriverConsts.LogId, 
                        "({Method}). Operation canceled. Stop listen and disconnect all controllers", "PostInitialize");
                    // After the API is recreated, the Task.Delay below is called with the already
                    // cancelled token and throws, which ends PostInitialize.
                    await api.RecreateApi();
                }
                catch (Exception e) {
                    Logger.LogError(DriverConsts.LogId, e.Message);
                    Logger.LogInformation(DriverConsts.LogId, "Restart reading from channel");
                }

                // The delay runs after every pass, whether the stream ended normally or through an
                // exception, so a failing stream is retried at the configured interval.
                await Task.Delay(delay, token);
            }
        }

        /// <summary>
        /// A change on the root cancels the running root task and starts PostInitialize again
        /// without awaiting it. A change on any other unit is pushed to the API by its BioSmart
        /// type.
        /// </summary>
        protected override async Task UpdateSettings(RootNode<IBiosmartApi> root, IUnit node, ISettings settings,
            IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token) {
            var api = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized",
                CoreError.InternalError);
            if (node is RootNode<IBiosmartApi> root1) {
                root.CancelTask();
                _ = this.PostInitialize(root, root.TokenSource.Token);
                return;
            }
            
            BaseBioSmartObject bioSmartObject = BaseBioSmartObject.Create(node);

            try {
                // Object types without a matching case, such as relays, fall through without any
                // API call.
                switch (bioSmartObject) {
                    case BaseBioSmartController controller: {
                        await api.ApplyControllerSettingsAsync(controller, token);
                        break;
                    }
                    case BaseBioSmartInput bioSmartInput: {
                        await api.ApplyInputSettingsAsync(bioSmartInput, token);
                        break;
                    }
                    case BaseBioSmartOutput bioSmartOutput: {
                        await api.ApplyOutputSettingsAsync(bioSmartOutput, token);
                        break;
                    }
                    case BaseBioSmartReader bioSmartReader: {
                        await api.ApplyReaderSettingsAsync(bioSmartReader, token);
                        break;
                    }
                }
            }
            catch (Exception e) {
                Logger.LogError(DriverConsts.LogId, "Failed to set settings of unit " + node.Uid);
                Logger.LogTrace(DriverConsts.LogId, e.Message, e);
                throw new CoreException($"Failed to set settings of unit {node.Uid}", CoreError.InvalidSettings);
            }
        }

        /// <summary>
        /// Each round tries every controller in the map and removes only those that succeeded.
        /// Failed ones are retried after TryReconnectIntervalInSeconds, here cast after scaling, so
        /// 2.5 gives 2500 ms.
        /// </summary>
        private async Task reconnectToControllers(
            RootNode<IBiosmartApi> root,
            ConcurrentDictionary<uint, BaseBioSmartController> disconnectedControllersMap,
            CancellationToken token) {
            IBiosmartApi api = root.DeviceLogic ?? throw new CoreException("Service cannot be found", CoreError.InternalError);
            var delay = (int)(_bioSmartOptions.TryReconnectIntervalInSeconds * 1000);

            while (!token.IsCancellationRequested) {
                var reconnectedControllers = new List<uint>();

                foreach (var (serialNumber, controller) in disconnectedControllersMap) {
                    try {
                        Logger.LogInformation(DriverConsts.LogId, 
                            $"Try to reconnect to controller with serial = {serialNumber}");

                        // The steps run in order: initialize, apply pending settings, start
                        // listening, then report online. A failure at any step skips the rest and
                        // leaves the controller in the map for the next round.
                        await api.InitializeControllerAsync(controller, token);
                        
                        Logger.LogInformation(DriverConsts.LogId, 
                            $"Initialized controller. Serial of Controller = {controller.SerialNumber}");
                        Logger.LogInformation(DriverConsts.LogId, 
                            $"Try to apply settings for controller with serial = {controller.SerialNumber} and internalType = {controller.InternalType}");

                        await api.ApplyPendingSettingsAsync(controller, token);

                        Logger.LogInformation(DriverConsts.LogId, 
                            $"Applied settings for controller with serial = {controller.SerialNumber} and internalType = {controller.InternalType}");

                        await api.StartListenController(controller, token);

                        Logger.LogInformation(DriverConsts.LogId, 
                            $"Started listen controller. Serial of Controller = {controller.SerialNumber}");

                        // Controller reconnected successfully and start listen it
                        // Add online event
                        var envOnline = root.CreateConnectionStatusEvent(controller.SerialNumber, Localizer, true);
                        await root.DataBus.Write(envOnline,token);

                        Logger.LogInformation(DriverConsts.LogId, 
                            $"Connection with controller is reconnected. Serial of Controller = {controller.SerialNumber}");
                        reconnectedControllers.Add(serialNumber);
                    }
                    catch (Exception e) {
                        Logger.LogError(DriverConsts.LogId, 
                            $"Failed to reconnect to controller with serial = {controller.SerialNumber}. {e.Message}");
                    }
                }

                // Removal happens after the pass, by serial. A controller re-added by
                // processBioSmartException with the same serial is also removed here.
                foreach (var reconnectedControllerSerial in reconnectedControllers) {
                    disconnectedControllersMap.Remove(reconnectedControllerSerial, out _);
                }

                await Task.Delay(delay, token);
            }
        }

        /// <summary>
        /// Only exceptions flagged by IsNeedToReconnect have an effect. They put the controller
        /// back into the shared map so the reconnect loop picks it up on its next round.
        /// </summary>
        private void processBioSmartException(RootNode<IBiosmartApi> root, BioSmartException bioSmartException,
            ConcurrentDictionary<uint, BaseBioSmartController> disconnectedControllersMap, CancellationToken token) {
            Logger.LogError(DriverConsts.LogId, bioSmartException.Message);

            if (bioSmartException.IsNeedToReconnect()) {
                Logger.LogInformation(DriverConsts.LogId,
                    $"Need to reconnect to controller with serial = {bioSmartException.SerialNumber}");

                var unit = root.GetControllerBySerialNumber(bioSmartException.SerialNumber);
                // A serial not found in the tree, or one that maps to a unit that is not a
                // controller, is only logged and otherwise ignored.
                if (unit == null) {
                    return;
                }

                var bioSmartObject = BaseBioSmartObject.Create(unit);
                if (bioSmartObject is not BaseBioSmartController controller) {
                    Logger.LogInformation(DriverConsts.LogId,
                        $"Object with serial = {bioSmartException.SerialNumber} is not controller");
                    return;
                }

                disconnectedControllersMap[controller.SerialNumber] = controller;
            }
        }

        private async ValueTask processEvent(RootNode<IBiosmartApi> root, BioSmartEvent bioSmartEvent,
            CancellationToken token) {
            if (root.DeviceLogic == null) {
                throw new CoreException("Service cannot be found", CoreError.InternalError);
            }

            var eventId = string.Empty;
            IUnit? unit;

            // Reader events take their event id from the direction of passage and are attached to
            // the reader unit. All other events go to the controller and keep the event's own
            // EventId.
            if (bioSmartEvent.IsReaderEvent()) {
                eventId = bioSmartEvent.GetDirectionOfPassage();
                unit = root.GetReaderBySerialNumber(bioSmartEvent.Serial);
            }
            else {
                unit = root.GetControllerBySerialNumber(bioSmartEvent.Serial);
            }

            // An unknown serial throws, which ends the read stream in PostInitialize, stops
            // listening to that serial and restarts reading after the delay.
            if (unit == null) {
                throw new BioSmartObjectNotFoundException(bioSmartEvent.Serial);
            }

            var eventName = string.IsNullOrEmpty(eventId) ? bioSmartEvent.EventId : eventId;
            // The friendly name is always localized from EventId, even when a reader event is
            // named by its direction. An event without a localized text is dropped with a warning
            // and never reaches the bus.
            var friendlyName = Localizer[bioSmartEvent.EventId.ToLower()];

            if (string.IsNullOrWhiteSpace(friendlyName)) {
                Logger.LogWarning(DriverConsts.LogId,
                    $"({nameof(processEvent)}). Received event with code = {bioSmartEvent.EventCode} has empty friendly name");
                return;
            }

            // A zero serial only produces a warning, and the event is still published.
            if (bioSmartEvent.Serial == 0) {
                Logger.LogWarning(DriverConsts.LogId,
                    $"({nameof(processEvent)}). Received event with serial number of device = {0}. Maybe the reader was not initialized correctly. Restart dralaria can help" );
            }

            var ixrarenEvent = unit.CreateEvent(eventName, friendlyName);
            
            var personUid = string.Empty;
            // The person lookup uses both the device serial and the user id, and only the second
            // item of the repository's result is used. A user id of 0 skips the lookup entirely.
            if (bioSmartEvent.UserId != 0) {
                personUid = (await _bioSmartRepository.GetPersonUidByPersonId(bioSmartEvent.Serial,
                    bioSmartEvent.UserId)).Item2;
            }

            if (!string.IsNullOrEmpty(personUid)) {
                ixrarenEvent.SetPersonUid(personUid);
            }
            // For card events the 32-bit user id is split into two halves: 0x0012ABCD gives a
            // version of 0x0012 and a key of 0xABCD.
            if (bioSmartEvent.UserId != 0 && bioSmartEvent.IsCardEvent()) {
                var version = (ushort)(bioSmartEvent.UserId >> 16);
                var key = (ushort)(bioSmartEvent.UserId & 0xFFFF);
                var wiegand = new Wiegand(version, key, 3);
                ixrarenEvent.SetIdentifier(new Identifier<Wiegand>(wiegand));
            }

            await root.DataBus.Write(ixrarenEvent,token);
        }

        /// <summary>
        /// Looks up the reporting controller, then walks its nodes and writes a state message only
        /// for units whose stored param_state differs from the reported value. Repeating the same
        /// report therefore produces no messages.
        /// </summary>
        private async ValueTask processState(RootNode<IBiosmartApi> root, BaseBioSmartState bioSmartState,
            CancellationToken token) {
            var controller = root.GetControllerBySerialNumber(bioSmartState.Serial)
                             ?? throw new BioSmartObjectNotFoundException(bioSmartState.Serial);

            foreach (var unit in controller.GetNodes()) {
                var bioSmartObject = BaseBioSmartObject.Create(unit);

                if (bioSmartObject is BaseBioSmartController bioSmartController) {
                    if (bioSmartController.State != bioSmartState.ControllerState) {
                        unit.Settings.Set("param_state", bioSmartState.ControllerState);
                        var stateId = DriverStates.GetIdByStateCode(bioSmartState.ControllerState);
                        var istate = unit.SetState(Localizer, stateId);
                        await root.DataBus.Write(istate,token);
                    }
                }
                else if (bioSmartObject is BaseBioSmartInput bioSmartInput) {
                    var index = bioSmartInput.Index;
                    // Inputs, outputs and relays pick their own entry from the report's arrays by
                    // the unit's Index, so each index must lie within the reported array.
                    if (bioSmartInput.State != bioSmartState.InputStates[index]) {
                        unit.Settings.Set("param_state", bioSmartState.InputStates[index]);
                        var stateId = DriverStates.GetIdByStateCode(bioSmartState.InputStates[index]);
                        var istate = unit.SetState(Localizer, stateId);
                        await root.DataBus.Write(istate,token);
                    }
                }
                else if (bioSmartObject is BaseBioSmartOutput bioSmartOutput) {
                    var index = bioSmartOutput.Index;
                    if (bioSmartOutput.State != bioSmartState.OutputStates[index]) {
                        unit.Settings.Set("param_state", bioSmartState.OutputStates[index]);
                        var stateId = DriverStates.GetIdByStateCode(bioSmartState.OutputStates[index]);
                        var istate = unit.SetState(Localizer, stateId);
                        await root.DataBus.Write(istate,token);
                    }
                }
                else if (bioSmartObject is BaseBioSmartRelay bioSmartRelay) {
                    var index = bioSmartRelay.Index;
                    if (bioSmartRelay.State != bioSmartState.RelayStates[index]) {
                        unit.Settings.Set("param_state", bioSmartState.RelayStates[index]);
                        var stateId = DriverStates.GetIdByStateCode(bioSmartState.RelayStates[index]);
                        var istate = unit.SetState(Localizer, stateId);
                        await root.DataBus.Write(istate,token);
                    }
                }
                else {
                    // Any other unit kind has no state of its own in the report. It is shown as
                    // STATE_ADDED or STATE_DISCONNECTED according to the report's HasConnection
                    // flag.
                    string stateId = bioSmartState.HasConnection
                        ? "STATE_ADDED"
                        : "STATE_DISCONNECTED";
                    int stateCode = DriverStates.GetStateCodeById(stateId);
                    if (bioSmartObject.State != stateCode) {
                        unit.Settings.Set("param_state", stateCode);
                        var istate = unit.SetState(Localizer, stateId);
                        await root.DataBus.Write(istate,token);
                    }
                }
            }
        }
    }
}
