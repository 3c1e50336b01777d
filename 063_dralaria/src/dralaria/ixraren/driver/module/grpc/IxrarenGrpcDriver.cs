using AutoMapper;
using dralaria.ixraren.driver.module.models.options;
using dralaria.ixraren.driver.module.services;
using dralaria.server.ixraren.driver.module.graphic;
using dralaria.lib.driver.extension;
using dralaria.lib.metrics.module.interfaces;
using dralaria.lib.metrics.module.models;
using Drivers.Ixraren.V2;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.draw.model;
using dralaria.lib.draw.service;
using dralaria.ixraren.driver.module.utility;
using dralaria.ixraren.driver.module.models;
using System.Runtime.CompilerServices;

using Empty = Google.Protobuf.WellKnownTypes.Empty;
using Progression = Drivers.Ixraren.V2.Progression;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.ixraren.driver.module.grpc;

/// <summary>
/// Overrides the service base generated from the protocol, so each public override below answers
/// one RPC and receives the call's peer and cancellation token through ServerCallContext.
/// </summary>
public class IxrarenGrpcDriver : IXRARENDriver.IXRARENDriverBase
{
    /// <summary>
    /// Starts upload, data upload and import processes by unit uid and call name; the three
    /// progress calls only start them and do not report progress themselves.
    /// </summary>
    private readonly ProcessManager _processManager;

    private readonly IDraw _drawService;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly IStringLocalizer<CoreErrorResources> _coreErrorLocalizer;
    private readonly IIxrarenRouter _router;
    private readonly IMetaProviderFactory _metaFactory;
    private readonly IDriverContext _context;
    private readonly IFactory _factory;
    private readonly IMapper _mapper;
    private readonly IHostApplicationLifetime _applicationLifetime;
    private readonly IMetricCollector _metricCollector;
    private readonly IOptions<MetricServerOptions> _metricOptions;

    private readonly IGrpcCancellationTokenStore _processCancellationService;
    private readonly IOptions<GrpcServerOptions> _grpcServerOptions;
    /// <summary>
    /// Snapshot of the options taken once in the constructor, so the backport map is fixed for this
    /// instance; the metric and gRPC server options are instead read through Value each time they
    /// are used.
    /// </summary>
    private readonly BackportOptions _backportOptions;

    /// <summary>
    /// Constant for find process in _processes ConcurrentDictionary.
    /// </summary>
    private const string READ_CARD_ACTION_KEY = "READCARD";

    /// <summary>
    /// Only stores the injected services; the one call made here is reading backportOptions.Value.
    /// </summary>
    public IxrarenGrpcDriver(
        ProcessManager processManager,
        ILogger<IxrarenGrpcDriver> logger,
        IStringLocalizer<IxrarenGrpcDriver> localizer,
        IStringLocalizer<CoreErrorResources> coreErrorLocalizer,
        IIxrarenRouter router,
        IDriverContext driverContext,
        IMetaProviderFactory metaFactory,
        IFactory factory,
        IMapper mapper,
        IHostApplicationLifetime applicationLifetime,
        IOptions<BackportOptions> backportOptions,
        IDraw drawService,
        IMetricCollector metricCollector,
        IOptions<MetricServerOptions> metricOptions,
        IGrpcCancellationTokenStore processCancellationService,
        IOptions<GrpcServerOptions> grpcServerOptions)
    {
        _processManager = processManager;
        _drawService = drawService;
        _logger = logger;
        _localizer = localizer;
        _coreErrorLocalizer = coreErrorLocalizer;
        _router = router;
        _metaFactory = metaFactory;
        _context = driverContext;
        _factory = factory;
        _mapper = mapper;
        _applicationLifetime = applicationLifetime;
        _backportOptions = backportOptions.Value;
        _metricCollector = metricCollector;
        _metricOptions = metricOptions;
        _processCancellationService = processCancellationService;
        _grpcServerOptions = grpcServerOptions;
    }

    #region========== Manege Section ==========

    /// <inheritdoc />
    public override Task<Empty> TerminateModule(Empty request, ServerCallContext context)
    {
        // StopApplication runs on a thread-pool task, and ContinueWith produces the Empty reply
        // once that task completes in any state, so the caller gets an empty reply either way.
        return Task.Run(() =>
        {
            _applicationLifetime.StopApplication();
        }).ContinueWith(x => new Empty());
    }

    #endregion

    #region ========== Messages ==========

    /// <summary>
    /// Sends an informational message to the specified unit bus.
    /// </summary>
    /// <param name="uid">The unique identifier of the unit bus.</param>
    /// <param name="description">The description of the informational message.</param>
    /// <param name="token">The cancellation token.</param>
    internal Task PushInfo(string uid, string description, CancellationToken token)
    {
        // Supplies an empty IxrarenSettings<object>, so the event always carries a settings object
        // even when the caller has none.
        return PushInfo(uid, description, new IxrarenSettings<object>(), token);
    }

    /// <summary>
    /// Sends an informational message to the specified unit bus.
    /// </summary>
    /// <param name="uid">The unique identifier of the unit bus.</param>
    /// <param name="description">The description of the informational message.</param>
    /// <param name="settings">The settings.</param>
    /// <param name="token">The cancellation token.</param>
    internal Task PushInfo(string uid, string description, ISettings settings, CancellationToken token)
    {
        // Uses the SYS_INFO headline with the localized "sys_info" text as friendly name; delivery
        // and error handling happen in PushMessage.
        return PushMessage(uid, description, "SYS_INFO", _localizer["sys_info"], settings, token);
    }

    /// <summary>
    /// Sends an error message to the specified unit bus.
    /// </summary>
    /// <param name="uid">The unique identifier of the unit bus.</param>
    /// <param name="description">The description of the informational message.</param>
    /// <param name="token">The cancellation token.</param>
    internal Task PushError(string uid, string description, CancellationToken token)
    {
        // Same default-settings path as the info overload, ending in an ERROR event.
        return PushError(uid, description, new IxrarenSettings<object>(), token);
    }

    /// <summary>
    /// Sends an error message to the specified unit bus.
    /// </summary>
    /// <param name="uid">The unique identifier of the unit bus.</param>
    /// <param name="description">The description of the informational message.</param>
    /// <param name="settings">The settings.</param>
    /// <param name="token">The cancellation token.</param>
    internal Task PushError(string uid, string description, ISettings settings, CancellationToken token)
    {
        // Uses the ERROR headline with the localized "error" text; the device handlers below build
        // the same headline directly through the factory instead of calling this method.
        return PushMessage(uid, description, "ERROR", _localizer["error"], settings, token);
    }

    /// <summary>
    /// Sends an  message to the specified unit bus.
    /// </summary>
    /// <param name="uid">The unique identifier of the unit bus.</param>
    /// <param name="description">The description of the informational message.</param>
    /// <param name="id">The unique key of the informational message.</param>
    /// <param name="friendlyName">The user-friendly name for the message.</param>
    /// <param name="settings">The settings.</param>
    /// <param name="token">The cancellation token.</param>
    internal async Task PushMessage(string uid, string description, string id, string friendlyName, ISettings settings, CancellationToken token)
    {
        try
        {
            // The controller is looked up by the unit uid; when none is registered, nothing is
            // sent and nothing is logged.
            var controller = _context.GetDeviceController(uid);
            if (controller is not null)
            {
                // The element fetched from the controller supplies the uid and display name
                // stamped on the event, and wasOccured is set to the current UTC time.
                var node = await controller.GetElement(uid, token);
                var message =
                _factory.CreateEvent(headLine: id,
                    friendlyName: friendlyName,
                    uid: node.Uid,
                    description: description,
                    unitName: node.DisplayName,
                    wasOccured: DateTime.UtcNow,
                    settings);

                await _router.PushMessage(message, token);
            }
        }
        catch (Exception ex)
        {
            // Any failure in lookup, element fetch, event creation or routing is logged as a
            // warning and swallowed, so callers such as the finally block in DownloadConfiguration
            // never get an exception from here.
            _logger.LogWarning(ex, "Failed to send message to data bus. Uid: {uid}", uid);
        }
    }

    #endregion ========== Messages ==========

    #region ========== Devices ==========

    /// <inheritdoc />
    public override async Task<ConfigurationChangeResponse> CreateDevice(CreateDeviceRequest request, ServerCallContext context)
    {
        _logger.LogDebug(">>>>>>>>>>>>>>> Await of checking of existing AM");
        var peer = context.Peer;
        var vendor = request.Device.Vendor;
        var model = request.Device.Model;
        // These device-level properties become the ISettings passed to Activate; the
        // configuration's units are mapped separately inside the loop.
        var config = request.Configuration.Properties;
        var uid = request.Configuration.Uid;
        var versions = request.Device.Firmware;

        _logger.LogDebug(">>>>>>>>>>>>>>> CreateDeviceRequest: Scope: {peer} UID: {uid}", peer, uid);

        var resp = new ConfigurationChangeResponse();

        // One pass per firmware version in the request. An empty Firmware list returns an empty
        // response without activating anything, and several versions activate the same
        // configuration uid several times, adding it to Successed or Failed once per pass.
        foreach (var version in versions)
        {
            // Finds the first backport assembly whose entry list contains this vendor and model.
            // OldBrandsBackports maps assembly names to brand/model lists; when no list matches,
            // FirstOrDefault yields a default pair whose Key is null, and the lookup falls back to
            // vendor, model and version. The match ignores the version, so every pass gets the
            // same assembly name.
            var backportAsmName = _backportOptions.OldBrandsBackports.FirstOrDefault(x => x.Value.FirstOrDefault(c => c.Brand == vendor && c.Model == model) != null).Key;

            var controller = !string.IsNullOrEmpty(backportAsmName)
                ? _context.GetDeviceControllerByAsm(backportAsmName)
                : _context.GetDeviceController(vendor, model, version);

            if (controller is null)
            {
                // A missing controller ends the whole call with NotFound, so results already
                // gathered for earlier versions are not returned.
                throw new RpcException(new Status(StatusCode.NotFound, $"Controller not found for Vendor: {vendor}, Model: {model}, Version: {version}"));
            }

            // A new data bus is created and registered with the router on every pass, before
            // activation, so it is registered even when activation then fails;
            // CancellationToken.None keeps the caller's cancellation from interrupting the
            // registration.
            var bus = _factory.CreateDataBus<IIxrarenModel>();
            await _router.Add(bus, CancellationToken.None);

            CoreException? createDeviceException = default;

            try
            {
                // Activate runs first with the bus and the mapped device settings, then the mapped
                // units are created under the same configuration uid; an exception from Activate
                // skips unit creation.
                await controller.Activate(request.Configuration.Uid, bus, _mapper.Map<ISettings>(config), context.CancellationToken);

                var units = _mapper.Map<IEnumerable<IUnit>>(request.Configuration.Units);
                await controller.CreateUnits(request.Configuration.Uid, units, context.CancellationToken);
            }
            catch (CoreException ex) // log and push info
            {
                // A CoreException is held and handled after the try, where its localized
                // description is pushed as an error event; any other exception is only logged
                // before marking the uid failed and moving to the next version.
                createDeviceException = ex;
            }
            catch (Exception ex)
            {
                _logger.LogCritical(ex, "Failed to create device {Uid}", uid);
                resp.Failed.Add(request.Configuration.Uid);
                continue;
            }

            if (createDeviceException is not null)
            {
                _logger.LogCritical(createDeviceException, "Failed to create device {Uid}", uid);
                var description = createDeviceException.GetDescription(_coreErrorLocalizer);
                // The error event carries the configuration uid and an empty unit name, unlike
                // PushMessage, which fills both from the controller's element.
                await _router.PushMessage(_factory.CreateEvent("ERROR", _localizer["error"], uid, description, string.Empty), context.CancellationToken);
                resp.Failed.Add(request.Configuration.Uid);
            }
            else
            {
                createDeviceException = default;
                resp.Successed.Add(request.Configuration.Uid);
                // The using declaration ends with this else block, so disposal of the deferred
                // PostInitialize is tied to a successful pass, not to the whole method.
                using var defer = Defer.Make(() =>
                {
                    controller.PostInitialize(request.Configuration.Uid); // do not use token
                }); // Only after first time. Post initialize preloads info which should be only once
            }
        }

        return resp;
    }

    /// <inheritdoc />
    public override async Task DownloadConfiguration(DownloadConfigurationRequest request, IServerStreamWriter<DownloadConfigurationResponse> responseStream, ServerCallContext context)
    {
        var peer = context.Peer;
        var uid = request.Uid;
        _logger.LogDebug(">>>>>>>>>>>>>>> DownloadConfiguration: Scope: {peer}", peer);


        // The request uid selects the controller directly, and a missing controller raises
        // NotFound before any stream message or info event is sent.
        var controller = _context.GetDeviceController(uid);

        if (controller is null)
            throw new RpcException(new Status(StatusCode.NotFound, $"Controller not found for UID: {uid}"));

        // Declared at method scope, so the deferred PostInitialize is disposed on every exit once
        // the controller was found, whether the stream completes or an RpcException leaves the
        // method.
        using var defer = Defer.Make(() =>
        {
            controller.PostInitialize(uid); // do not use token
        });

        // The linked source adds the configured DownloadConfigurationTimeout on top of client
        // cancellation. Only the controller's enumeration uses it; the info pushes use the plain
        // call token.
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(context.CancellationToken);
        cts.CancelAfter(_grpcServerOptions.Value.DownloadConfigurationTimeout);
        try
        {
            await PushInfo(request.Uid, _localizer["start_download_config"], context.CancellationToken);

            // Each pair is written as soon as the controller yields it, so the client receives
            // units as they are produced, each one tagged with its parent uid.
            await foreach (var (parentUid, unit) in controller.DownloadConfiguration(uid, cts.Token))
            {
                var info = new DownloadConfigurationResponse()
                {
                    ParentUid = parentUid,
                    Unit = _mapper.Map<UnitDescriptor>(unit),
                };
                await responseStream.WriteAsync(info);
            }
        }
        catch (CoreException ex)
        {
            // A CoreException also pushes a localized ERROR event before it becomes an Internal
            // status; other exceptions are only logged. Both statuses carry the original message.
            _logger.LogCritical(ex, "Failed to download configuration for {Uid}", uid);
            var description = ex.GetDescription(_coreErrorLocalizer);
            await _router.PushMessage(_factory.CreateEvent("ERROR", _localizer["error"], uid, description, string.Empty), context.CancellationToken);
            throw new RpcException(new Status(StatusCode.Internal, "Failed to download configuration: " + ex.Message));
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "Failed to download configuration for {Uid}", uid);
            throw new RpcException(new Status(StatusCode.Internal, "Failed to download configuration: " + ex.Message));
        }
        finally
        {
            // Pushed from finally, so the client sees both the start and the end notice even when
            // the download fails; PushMessage catches its own errors.
            await PushInfo(request.Uid, _localizer["end_download_config"], context.CancellationToken);
        }
    }

    /// <inheritdoc />
    public override async Task<ConfigurationChangeResponse> AddUnits(AddUnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        var token = context.CancellationToken;
        _logger.LogDebug(">>>>>>>>>>>>>>> AddUnits: Scope: {peer}", peer);

        var resp = new ConfigurationChangeResponse();

        // Every unit in the request is created under the single controller found by ParentUid.
        var controller = _context.GetDeviceController(request.ParentUid);

        if (controller is null)
        {
            resp.Failed.Add(request.ParentUid);
            throw new RpcException(new Status(StatusCode.NotFound, $"Controller not found for UID: {request.ParentUid}"));
        }

        try
        {
            // The units succeed or fail together. One CreateUnits call covers all of them, so
            // every request uid goes to Successed, or on a CoreException every uid goes to Failed.
            // Exceptions of other types are not caught and fail the call.
            var units = _mapper.Map<IEnumerable<IUnit>>(request.Units);
            await controller.CreateUnits(request.ParentUid, units, token);

            resp.Successed.AddRange(request.Units.Select(x => x.Uid));
        }
        catch (CoreException ex)
        {
            _logger.LogCritical(ex, "Failed to add units for {Uid}", request.ParentUid);
            var description = ex.GetDescription(_coreErrorLocalizer);
            await _router.PushMessage(_factory.CreateEvent("ERROR", _localizer["error"], request.ParentUid, description, string.Empty), token);
            resp.Failed.AddRange(request.Units.Select(x => x.Uid));
        }

        return resp;
    }

    /// <inheritdoc />
    public override async Task<ConfigurationChangeResponse> ChangeUnits(ChangeUnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        var token = context.CancellationToken;
        _logger.LogDebug(">>>>>>>>>>>>>>> ChangeUnits: Scope: {peer}", peer);

        var resp = new ConfigurationChangeResponse();

        // Each changed unit is resolved on its own by uid, so one request can span several
        // controllers; a missing controller marks only that uid as failed.
        foreach (var changed in request.Changed)
        {
            var controller = _context.GetDeviceController(changed.Uid);

            if (controller is null)
            {
                _logger.LogWarning("Controller not found for UID: {Uid}", changed.Uid);
                resp.Failed.Add(changed.Uid);
                continue;
            }

            try
            {
                // Properties are mapped to ISettings and applied. Only CoreException becomes a
                // failure entry, so any other exception ends the call and the partial response is
                // not returned.
                await controller.ApplySettings(changed.Uid, _mapper.Map<ISettings>(changed.Properties), token);
                resp.Successed.Add(changed.Uid);
            }
            catch (CoreException ex)
            {
                _logger.LogCritical(ex, "Failed to change unit {Uid}", changed.Uid);
                var description = ex.GetDescription(_coreErrorLocalizer);
                await _router.PushMessage(_factory.CreateEvent("ERROR", _localizer["error"], changed.Uid, description, string.Empty), token);
                resp.Failed.Add(changed.Uid);
            }
        }

        return resp;
    }

    /// <inheritdoc />
    public override async Task<ConfigurationChangeResponse> RemoveUnits(RemoveUnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        var token = context.CancellationToken;
        _logger.LogDebug(">>>>>>>>>>>>>>> RemoveUnits: Scope: {peer}", peer);

        var resp = new ConfigurationChangeResponse();
        // Same per-uid pattern as ChangeUnits, with DeleteUnit in place of ApplySettings.
        foreach (var removeUnit in request.Removed)
        {
            var controller = _context.GetDeviceController(removeUnit.Uid);

            if (controller is null)
            {
                _logger.LogWarning("Controller not found for Unit UID: {Uid}", removeUnit.Uid);
                resp.Failed.Add(removeUnit.Uid);
                continue;
            }

            try
            {
                await controller.DeleteUnit(removeUnit.Uid, token);
                resp.Successed.Add(removeUnit.Uid);
            }
            catch (CoreException ex)
            {
                _logger.LogCritical(ex, "Failed to remove unit {Uid}", removeUnit.Uid);
                var description = ex.GetDescription(_coreErrorLocalizer);
                await _router.PushMessage(_factory.CreateEvent("ERROR", _localizer["error"], removeUnit.Uid, description, string.Empty), token);
                resp.Failed.Add(removeUnit.Uid);
            }
        }

        return resp;
    }

    /// <inheritdoc />
    public override Task<ListUnitsStatesResponse> ListCurrentStates2(ListCurrentStatesRequest request, ServerCallContext context)
    {
        // The newer request type is mapped to UnitsRequest and handled by the obsolete method, so
        // both RPCs share one implementation.
        return ListCurrentStates(_mapper.Map<UnitsRequest>(request), context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task<ListUnitsStatesResponse> ListCurrentStates(UnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        var token = context.CancellationToken;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListCurrentStates: Scope: {peer}", peer);

        var resp = new ListUnitsStatesResponse();

        // A unit without a controller, or one whose controller returns null states, is left out of
        // the response instead of being listed with no states.
        foreach (var unit in request.Units)
        {
            var controller = _context.GetDeviceController(unit.Uid);

            if (controller is null)
            {
                _logger.LogWarning("Controller not found for Unit UID: {Uid}", unit.Uid);
                continue;
            }

            var states = await controller.GetCurrentStates(unit.Uid, token);

            var unitStates = new ListUnitsStatesResponse.Types.UnitStates()
            {
                Uid = unit.Uid
            };

            if (states is not null)
            {
                // The state type is converted between the two enums by numeric value, so equal
                // states must share the same number in both enums.
                var currentStates = states.Select(x => new Drivers.Ixraren.V2.State()
                {
                    Id = x.Id,
                    Name = x.Name,
                    Type = (Drivers.Ixraren.V2.State.Types.EStateType)x.Type
                });

                unitStates.States.AddRange(currentStates);

                resp.Items.Add(unitStates);
            }
        }

        return resp;
    }

    #endregion ========== Devices ==========

    #region ========== Unit Action ==========

    /// <inheritdoc />
    public override async Task<PerformActionResponse> PerformAction(PerformActionRequest request, ServerCallContext context)
    {
        var uid = request.Uid;
        var peer = context.Peer;
        var token = context.CancellationToken;
        _logger.LogDebug(">>>>>>>>>>>>>>> PerformAction: Scope: {peer}", peer);

        // The lookup runs before the action id is checked, so even the verification ids that do
        // nothing fail with NotFound for an unknown uid.
        var controller = _context.GetDeviceController(uid) ?? throw new RpcException(new Status(StatusCode.NotFound, $"Controller not found for UID: {uid}"));

        var action = _mapper.Map<IAction>(request);

        // Verification results return an empty response without reaching the controller or the
        // router.
        if (action.Id == "VERIFICATION_ALLOWED" || action.Id == "VERIFICATION_DENIED")
        {
            // (!) skip all neccessary calls
            return new PerformActionResponse();
        }

        if (action.Id == "BEGIN_READ_CARD")
        {
            // The token is registered in the store under this uid and READ_CARD_ACTION_KEY and
            // linked to this call's token; END_READ_CARD later destroys the entry under the same
            // pair from a separate call.
            var beginReadCardToken = _processCancellationService.CreateCancellationToken(uid, READ_CARD_ACTION_KEY, context.CancellationToken);
            return await processBeginReadCard(request, controller, uid, beginReadCardToken);
        }
        else if (action.Id == "END_READ_CARD")
        {
            return processEndReadCard(uid);
        }

        // (!) avoid CoreException handling - exceptions do not spread up 
        CoreException? coreException = default;
        Exception? exception = default;

        try
        {
            // The message returned by the controller is routed before the empty reply is sent.
            var message = await controller.PerformAction(action, token);
            await _router.PushMessage(message, token);
        }
        catch (CoreException ex) // handled and pushed to upper level
        {
            coreException = ex;
        }
        catch (Exception ex) // unhandled at low level and pushed to upper level
        {
            exception = ex;
        }

        // A CoreException gets its localized description and the localized friendly name in the
        // pushed event, while a plain exception below uses its raw message and an empty friendly
        // name. Both end as an Internal RpcException that carries the message.
        if (coreException is not null) // handle, push and throw to upper level
        {
            var exceptionMessage = coreException.GetDescription(_coreErrorLocalizer);
            _logger.LogWarning(coreException, "Action failed: {uid} {action}", uid, action);
            await _router.PushMessage(_factory.CreateEvent("ERROR", _localizer["error"], uid, exceptionMessage, string.Empty), token);
            throw new RpcException(new Status(StatusCode.Internal, "Action failed: " + coreException.Message));
        }

        if (exception is not null) // push and throw to upper level
        {
            _logger.LogWarning(exception, "Action failed: {uid} {action}", uid, action);
            await _router.PushMessage(_factory.CreateEvent("ERROR", string.Empty, uid, exception.Message, string.Empty), token);
            throw new RpcException(new Status(StatusCode.Internal, "Action failed: " + exception.Message));
        }

        return new PerformActionResponse();
    }

    /// <summary>
    /// Handles the process of beginning card reading.
    /// </summary>
    /// <param name="request">The perform action request.</param>
    /// <param name="controller">The device controller.</param>
    /// <param name="uid">The unique identifier.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The perform action response.</returns>
    private async Task<PerformActionResponse> processBeginReadCard(PerformActionRequest request, IDeviceController controller, string uid, CancellationToken cancellationToken)
    {
        var resp = new PerformActionResponse();
        // The request's properties become the settings that receive the read identifier and are
        // sent back as the response properties.
        var settings = _mapper.Map<ISettings>(request.Properties);
        // The data processor is chosen by matching the controller's assembly name. A missing
        // processor or reader is reported as Internal before any reading starts.
        var factory = _context.GetService<IEnumerable<IFactoryDataProcessor>>().FirstOrDefault(x => x.AsmName == controller.AsmName)
            ?? throw new RpcException(new Status(StatusCode.Internal, "Cannot get instance of IFactoryDataProcessos for UID: " + uid));

        var reader = factory.CreateControlReader(uid)
            ?? throw new RpcException(new Status(StatusCode.Internal, "Cannot get instance of IControlReader for UID: " + uid));
        try
        {
            // read card id
            await foreach (var res in reader.GetIdentifier(uid, ReaderOption.Read, cancellationToken))
            {
                var identifier = res.Identifiers.FirstOrDefault();
                if (identifier is not null)
                    settings.SetIdentifier(identifier, CardFormat.Byte);
            }
        }
        catch (TaskCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // Cancellation through the stored token returns an empty response with no properties,
            // even if identifiers were already read. A TaskCanceledException while the token is
            // not cancelled still propagates.
            return resp;
        }

        // Reached only when the reader's stream ends on its own; the full settings, request
        // properties included, are mapped back into the response.
        resp.Properties.AddRange(_mapper.Map<RepeatedField<PropertyDescriptor>>(settings));
        return resp;
    }

    /// <summary>
    /// Handles the process of ending card reading.
    /// </summary>
    /// <param name="uid">The unique identifier.</param>
    /// <returns>The perform action response.</returns>
    private PerformActionResponse processEndReadCard(string uid)
    {
        // Destroys the entry that BEGIN_READ_CARD registered for this uid and key; the reply is
        // always empty.
        _processCancellationService.DestroyCancellationToken(uid, READ_CARD_ACTION_KEY);
        return new PerformActionResponse();
    }

    #endregion ========== Unit Action ==========

    #region ========== Meta Section ==========

    /// <summary>
    /// Gets the meta provider for a specified brand and model.
    /// </summary>
    /// <param name="brand">The brand of the device.</param>
    /// <param name="model">The model of the device.</param>
    private IMetaProvider? getProvider(string brand, string model)
    {
        // Uses the brand and model lookup without a firmware version, and the provider is created
        // from the controller's runtime type.
        var controller = _context.GetDeviceController(brand, model);

        if (controller is null)
        {
            _logger.LogWarning("Controller not found for Brand: {brand}, Model: {model} ", brand, model);
            return null;
        }

        return _metaFactory.Create(controller.GetType());
    }

    /// <inheritdoc />
    public override Task<ListUnitTypesResponse> ListUnitTypes(ListUnitTypesRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitTypes: Scope: {peer}", peer);

        var resp = new ListUnitTypesResponse();

        // Lists every UnitType value. The display name is the localizer entry keyed by the type
        // name, and IStringLocalizer returns that name itself when no entry exists.
        var unitTypes = System.Enum.GetValues<UnitType>().Select(x =>
        {
            var name = x.GetUnitType();
            var displayName = _localizer[name];
            return new UnitTypeInfo() { Name = name, DisplayName = displayName };
        });

        resp.Items.AddRange(unitTypes);

        return Task.FromResult(resp);
    }

    #endregion Meta Section

    #region ========== Nodes ==========

    /// <inheritdoc />
    public override async Task<ListDevicesDescriptionResponse> ListDevicesDescription(ListDevicesDescriptionRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListDevicesDescription: Scope: {peer}", peer);

        var response = new ListDevicesDescriptionResponse();
        foreach (var device in request.Devices)
        {
            // Devices without a matching controller are skipped, so the response may hold fewer
            // devices than requested, with nothing marking the missing ones.
            var provider = getProvider(device.Vendor, device.Model);
            if (provider is not null)
            {
                // GetHead gives the device-level description, which is mapped to one
                // UnitDescriptor per device.
                var meta = await provider.GetHead(context.CancellationToken);
                response.Devices.Add(_mapper.Map<UnitDescriptor>(meta));
            }
        }

        return response;
    }

    /// <inheritdoc />
    public override async Task<ListUnitsResponse> ListUnits(ListUnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitsRequest: Scope: {peer}", peer);

        var response = new ListUnitsResponse();
        foreach (var uid in request.UnitUids)
        {
            var controller = _context.GetDeviceController(uid);

            if (controller is null)
            {
                _logger.LogWarning("Controller not found for UID: {uid}", uid);
                response.NotFoundObjects.Add(uid);
                continue;
            }

            // DmWithProperties returns the unit without its children; any other mode, including a
            // number outside the enum, returns the full element tree.
            switch ((EUnitDisplayMode)request.DisplayMode)
            {
                case EUnitDisplayMode.DmWithProperties:
                    {
                        var unit = await controller.GetElement(uid, context.CancellationToken);
                        // The record copy with an empty Units array leaves the controller's
                        // element untouched.
                        var resultUnit = unit with { Units = Array.Empty<Unit>() };
                        response.Units.Add(_mapper.Map<UnitDescriptor>(resultUnit));
                        _logger.LogDebug("Processed unit with UID: {uid} in DmWithDisplayMode mode", uid);
                    }
                    break;
                default:
                    {
                        var unit = await controller.GetElement(uid, context.CancellationToken);
                        response.Units.Add(_mapper.Map<UnitDescriptor>(unit));
                        _logger.LogDebug("Processed unit with UID: {uid} in default mode", uid);
                    }
                    break;
            }
        }

        return response;
    }

    #endregion ========== Nodes ==========

    #region ========== Actions Section ==========

    /// <inheritdoc />
    public override Task<ListUnitsActionsResponse> ListUnitsActions2(ListUnitsActionsRequest request, ServerCallContext context)
    {
        return ListUnitsActions(_mapper.Map<UnitsRequest>(request), context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task<ListUnitsActionsResponse> ListUnitsActions(UnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitsActions: Scope: {peer}", peer);

        var response = new ListUnitsActionsResponse();
        // GetNodes yields only items that resolved to a unit, so skipped items are simply absent
        // from the response.
        await foreach (var node in GetNodes(request.Units, context.CancellationToken))
        {
            var itemUnit = node.Item1;
            var unit = node.Item2;

            var unitAction = new ListUnitsActionsResponse.Types.UnitAction();
            // A Uid item echoes the resolved unit's uid, and a UnitType item echoes the requested
            // internal type and device. GetNodes skips every other case, so one of these branches
            // always applies.
            switch (itemUnit.ValueCase)
            {
                case UnitsRequest.Types.Unit.ValueOneofCase.Uid:
                    unitAction.Uid = unit.Uid;
                    break;
                case UnitsRequest.Types.Unit.ValueOneofCase.UnitType:
                    unitAction.Unit = new DeviceUnit()
                    {
                        InternalType = itemUnit.UnitType.InternalType,
                        Device = itemUnit.UnitType.Device
                    };
                    break;
            }

            var actions = _mapper.Map<RepeatedField<Drivers.Ixraren.V2.Action>>(unit.Actions);
            unitAction.Actions.AddRange(actions);
            response.Items.Add(unitAction);
        }

        return response;
    }

    #endregion ========== Actions Section ==========

    #region ========== Events Section ==========

    /// <inheritdoc />
    public override Task<ListUnitsEventsResponse> ListUnitsEvents2(ListUnitsEventsRequest request, ServerCallContext context)
    {
        return ListUnitsEvents(_mapper.Map<UnitsRequest>(request), context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task<ListUnitsEventsResponse> ListUnitsEvents(UnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitsEvents: Scope: {peer}", peer);

        var response = new ListUnitsEventsResponse();
        await foreach (var node in GetNodes(request.Units, context.CancellationToken))
        {
            var itemUnit = node.Item1;

            var unit = node.Item2;
            var unitEvents = new ListUnitsEventsResponse.Types.UnitEvents();

            switch (itemUnit.ValueCase)
            {
                case UnitsRequest.Types.Unit.ValueOneofCase.Uid:
                    unitEvents.Uid = unit.Uid;
                    break;
                case UnitsRequest.Types.Unit.ValueOneofCase.UnitType:
                    unitEvents.Unit = new DeviceUnit()
                    {
                        InternalType = itemUnit.UnitType.InternalType,
                        Device = itemUnit.UnitType.Device
                    };
                    break;
            }

            unitEvents.Events.AddRange(_mapper.Map<RepeatedField<Drivers.Ixraren.V2.Event>>(unit.Events));
            response.Items.Add(unitEvents);
        }

        return response;
    }

    #endregion ========== Events Section ==========

    #region ========== Factory Section ==========

    /// <inheritdoc />
    public override Task<ListUnitsFactoryResponse> ListUnitsFactory2(ListUnitsFactoryRequest request, ServerCallContext context)
    {
        return ListUnitsFactory(_mapper.Map<UnitsRequest>(request), context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task<ListUnitsFactoryResponse> ListUnitsFactory(UnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitsFactory: Scope: {peer}", peer);

        var response = new ListUnitsFactoryResponse();
        await foreach (var node in GetNodes(request.Units, context.CancellationToken))
        {
            var itemUnit = node.Item1;
            var unit = node.Item2;

            var unitFactory = new ListUnitsFactoryResponse.Types.UnitFactory();

            switch (itemUnit.ValueCase)
            {
                case UnitsRequest.Types.Unit.ValueOneofCase.Uid:
                    unitFactory.Uid = unit.Uid;
                    break;
                case UnitsRequest.Types.Unit.ValueOneofCase.UnitType:
                    unitFactory.Unit = new DeviceUnit()
                    {
                        InternalType = itemUnit.UnitType.InternalType,
                        Device = itemUnit.UnitType.Device
                    };
                    break;
            }

            // Only one level of children is returned: each child is copied with its own Units
            // emptied, so grandchildren never reach the descriptors.
            var children = unit.Units.Select(x => x with { Units = Array.Empty<Unit>() });
            var descriptors = _mapper.Map<RepeatedField<UnitDescriptor>>(children);
            unitFactory.Factory.AddRange(descriptors);

            response.Items.Add(unitFactory);
        }

        return response;
    }

    #endregion ========== Factory Section ==========

    #region ========== States Section ==========

    /// <inheritdoc />
    public override Task<ListUnitsStatesResponse> ListUnitsStates2(ListUnitsStatesRequest request, ServerCallContext context)
    {
        return ListUnitsStates(_mapper.Map<UnitsRequest>(request), context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task<ListUnitsStatesResponse> ListUnitsStates(UnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitsStates: Scope: {peer}", peer);

        var response = new ListUnitsStatesResponse();
        await foreach (var node in GetNodes(request.Units, context.CancellationToken))
        {
            var itemUnit = node.Item1;
            var unit = node.Item2;

            var unitStates = new ListUnitsStatesResponse.Types.UnitStates();

            switch (itemUnit.ValueCase)
            {
                case UnitsRequest.Types.Unit.ValueOneofCase.Uid:
                    unitStates.Uid = unit.Uid;
                    break;

                case UnitsRequest.Types.Unit.ValueOneofCase.UnitType:
                    unitStates.Unit = new DeviceUnit()
                    {
                        InternalType = itemUnit.UnitType.InternalType,
                        Device = itemUnit.UnitType.Device
                    };
                    break;
            }

            unitStates.States.AddRange(_mapper.Map<RepeatedField<Drivers.Ixraren.V2.State>>(unit.States));
            response.Items.Add(unitStates);
        }

        return response;
    }

    #endregion ========== States Section ==========

    #region ========== Visualization Section ==========

    /// <inheritdoc />
    public override Task<ListUnitsVisualizationsResponse> ListUnitsVisualizations2(ListUnitsVisualizationsRequest request, ServerCallContext context)
    {
        return ListUnitsVisualizations(_mapper.Map<UnitsRequest>(request), context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task<ListUnitsVisualizationsResponse> ListUnitsVisualizations(UnitsRequest request, ServerCallContext context)
    {
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> ListUnitsVisualizations: Scope: {peer}", peer);

        var response = new ListUnitsVisualizationsResponse();
        await foreach (var node in GetNodes(request.Units, context.CancellationToken))
        {
            var itemUnit = node.Item1;
            var unit = node.Item2;

            var unitVisualizations = new ListUnitsVisualizationsResponse.Types.UnitVisualizations();

            switch (itemUnit.ValueCase)
            {
                case UnitsRequest.Types.Unit.ValueOneofCase.Uid:
                    unitVisualizations.Uid = unit.Uid;
                    break;

                case UnitsRequest.Types.Unit.ValueOneofCase.UnitType:
                    unitVisualizations.Unit = new DeviceUnit()
                    {
                        InternalType = itemUnit.UnitType.InternalType,
                        Device = itemUnit.UnitType.Device
                    };
                    break;
            }

            // When no visual carries icons, one generated icon set is added first, built from the
            // first visual with lines, or else from the first with areas; the visuals themselves
            // are still added by the loop below.
            if (!unit.Visuals.Any(x => x.Icons is not null))
            {
                var lines = unit.Visuals.FirstOrDefault(x => x.Lines is not null).Lines;
                if (lines is not null)
                {
                    unitVisualizations.Visualizations.Add(createGeneratedIcons(lines));
                }
                else
                {
                    var areas = unit.Visuals.FirstOrDefault(x => x.Areas is not null).Areas;
                    if (areas is not null)
                    {
                        unitVisualizations.Visualizations.Add(createGeneratedIcons(areas));
                    }
                }
            }

            foreach (var visual in unit.Visuals)
            {
                var visualAreas = visual.Areas;
                var visualLines = visual.Lines;
                var visualIcons = visual.Icons;

                // Classifies each visual by the groups it carries. With neither areas nor lines it
                // goes to getIcons, with only lines to getLines, with only areas to getAreas; a
                // visual with two or more kinds yields null and is left out.
                Visualization? visualization = visualAreas is null && visualLines is null ? getIcons(visual) :
                  visualAreas is null && visualIcons is null ? getLines(visual) :
                  visualLines is null && visualIcons is null ? getAreas(visual) : null;

                if (visualization is not null)
                    unitVisualizations.Visualizations.Add(visualization);
            }

            response.Items.Add(unitVisualizations);
        }

        return response;
    }

    /// <summary>
    /// Asynchronously enumerates units and their associated nodes based on the provided request and cancellation token.
    /// It returns a tuple containing the unit request and the corresponding unit result.
    /// </summary>
    /// <param name="units">The collection of units for which nodes are to be retrieved.</param>
    /// <param name="token">
    ///     A cancellation token provided by the client to handle cancellation. 
    ///     It is linked with a new cancellation source that may have additional constraints.
    /// </param>
    /// <returns>
    /// An asynchronous enumerable collection of tuples. Each tuple contains the unit request and the resulting unit.
    /// </returns>
    internal async IAsyncEnumerable<(UnitsRequest.Types.Unit, Unit)> GetNodes(RepeatedField<UnitsRequest.Types.Unit> units, [EnumeratorCancellation] CancellationToken token)
    {
        // Both caches last for one enumeration. controllerMap is keyed by the request key computed
        // below, and mapProviders by assembly name, so controllers from the same assembly share
        // one provider.
        var controllerMap = new Dictionary<string, IDeviceController>();
        var mapProviders = new Dictionary<string, IMetaProvider>();

        foreach (var item in units)
        {
            // Key examples: Uid "dev1/zone2" gives "dev1", Uid "dev1" gives "dev1", and a UnitType
            // with vendor V, model M and internal type T gives "V|M|T". A blank internal type or
            // any other case gives an empty key, and the item is skipped.
            var key = item.ValueCase switch
            {
                UnitsRequest.Types.Unit.ValueOneofCase.Uid => item.Uid.Contains('/') ? item.Uid.Substring(0, item.Uid.IndexOf('/')) : item.Uid,
                UnitsRequest.Types.Unit.ValueOneofCase.UnitType => string.IsNullOrWhiteSpace(item.UnitType.InternalType) ? "" : $"{item.UnitType.Device.Vendor}|{item.UnitType.Device.Model}|{item.UnitType.InternalType}",
                _ => ""
            };

            if (string.IsNullOrWhiteSpace(key))
            {
                _logger.LogWarning("[{call}] Invalid key. Case: {case}", nameof(ListUnitsEvents), item.ValueCase);
                continue;
            }

            if (!controllerMap.TryGetValue(key, out var controller))
            {
                // On a cache miss, the controller is looked up with the full uid and then cached
                // under the uid prefix, so later uids with the same prefix reuse it without a
                // lookup. UnitType items use vendor and model only.
                controller = item.ValueCase switch
                {
                    UnitsRequest.Types.Unit.ValueOneofCase.Uid => _context.GetDeviceController(item.Uid),
                    UnitsRequest.Types.Unit.ValueOneofCase.UnitType => _context.GetDeviceController(item.UnitType.Device.Vendor, item.UnitType.Device.Model),
                    _ => null
                };

                if (controller is null)
                {
                    if (item.ValueCase == UnitsRequest.Types.Unit.ValueOneofCase.Uid)
                        _logger.LogWarning("[{call}] Device controller not found. Uid: {uid}", nameof(ListUnitsEvents), item.Uid);
                    else if (item.ValueCase == UnitsRequest.Types.Unit.ValueOneofCase.UnitType)
                        _logger.LogWarning("[{call}] Device controller not found. Vendor: {vendor}. Model: {model}", nameof(ListUnitsEvents), item.UnitType.Device.Vendor, item.UnitType.Device.Model);
                    continue;
                }

                controllerMap[key] = controller;
            }

            if (!mapProviders.TryGetValue(controller.AsmName, out var provider))
            {
                // Created on first use of each assembly name, including for Uid items, which only
                // use the controller below.
                provider = _metaFactory.Create(controller.AsmName);
                mapProviders[controller.AsmName] = provider;
            }

            // Uid items load the live element from the controller, while UnitType items load the
            // type description from the meta provider by internal type; null results are logged
            // and skipped.
            var unit = item.ValueCase switch
            {
                UnitsRequest.Types.Unit.ValueOneofCase.Uid => await controller.GetElement(item.Uid, token),
                UnitsRequest.Types.Unit.ValueOneofCase.UnitType => await provider.GetNode(item.UnitType.InternalType, token),
                _ => null
            };

            if (unit is null)
            {
                if (item.ValueCase == UnitsRequest.Types.Unit.ValueOneofCase.Uid)
                    _logger.LogWarning("[{call}] Unit not found. Uid: {uid}", nameof(ListUnitsEvents), item.Uid);
                else if (item.ValueCase == UnitsRequest.Types.Unit.ValueOneofCase.UnitType)
                    _logger.LogWarning("[{call}] Unit not found. InternalType: {type}", nameof(ListUnitsEvents), item.UnitType.InternalType);
                continue;
            }

            // Items are yielded in request order. Because of EnumeratorCancellation, a token
            // passed by the consumer through WithCancellation also reaches this enumeration.
            yield return (item, unit);
        }
    }

    /// <summary>
    /// Create generated icons from lines.
    /// </summary>
    /// <param name="lines">Array of lines.</param>
    /// <returns>Visualization instance.</returns>
    /// <remarks>
    /// The generated icons have the id "generated_0", name "Icons", 
    /// and each icon's Image is "?g_0_&lt;color&gt;" where &lt;color&gt; is the color from the corresponding line.
    /// Uses mapping between line state and icon model object.
    /// </remarks>
    private static Visualization createGeneratedIcons(LineState[] lines)
    {
        // The Image value doubles as a data id: DownloadData treats ids that start with '?' as
        // circles to draw and takes the color from the text after the last underscore. Each icon
        // keeps the id of its line, so icons and lines match one to one.
        var visualization = new Visualization()
        {
            Id = "generated_0",
            Name = "Icons",
            Icons = new IconGroup(),
        };

        visualization.Icons.Items.AddRange(lines.Select(x => new Icon()
        {
            Id = x.Id,
            Image = "?g_0_" + x.Color
        }));

        return visualization;
    }

    /// <summary>
    /// Create generated icons from areas.
    /// </summary>
    /// <param name="areas">Array of areas.</param>
    /// <returns>Visualization instance.</returns>
    /// <remarks>
    /// The generated icons have the id "generated_0", name "Icons", 
    /// and each icon's Image is "?g_0_&lt;color&gt;" where &lt;color&gt; is the color from the corresponding area.
    /// Uses mapping between area state and icon model object.
    /// </remarks>
    private static Visualization createGeneratedIcons(AreaState[] areas)
    {
        // Same construction as the line overload, with ids and colors taken from the areas.
        var visualization = new Visualization()
        {
            Id = "generated_0",
            Name = "Icons",
            Icons = new IconGroup(),
        };

        visualization.Icons.Items.AddRange(areas.Select(x => new Icon()
        {
            Id = x.Id,
            Image = "?g_0_" + x.Color
        }));

        return visualization;
    }

    private Visualization getIcons(Visual visual)
    {
        // Maps the visual's shared fields, then sets a new icon group filled from the mapped
        // icons, so the result carries only icons; getLines and getAreas follow the same pattern
        // for their own groups.
        var response = _mapper.Map<Visualization>(visual);
        response.Icons = new IconGroup();
        response.Icons.Items.AddRange(_mapper.Map<RepeatedField<Icon>>(visual.Icons));

        return response;
    }

    private Visualization getLines(Visual visual)
    {
        var response = _mapper.Map<Visualization>(visual);
        response.Lines = new LineGroup();
        response.Lines.Items.AddRange(_mapper.Map<RepeatedField<Line>>(visual.Lines));

        return response;
    }

    private Visualization getAreas(Visual visual)
    {
        var response = _mapper.Map<Visualization>(visual);
        response.Areas = new AreaGroup();
        response.Areas.Items.AddRange(_mapper.Map<RepeatedField<Area>>(visual.Areas));

        return response;
    }

    #endregion ========== Visualization Section ==========

    #region ========== Progress Section ==========

    /// <inheritdoc />
    public override async Task UploadConfiguration(UploadConfigurationRequest request, IServerStreamWriter<Progression> responseStream, ServerCallContext context)
    {
        var uid = request.Uid;
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> {call}: Scope: {peer}", nameof(UploadConfiguration), peer);

        // The process is started by uid and call name, then one empty Progression is written.
        // Returning completes the response stream, so the client gets that single message.
        await _processManager.StartUploadProcess(uid, nameof(UploadConfiguration));
        await responseStream.WriteAsync(new Progression(), context.CancellationToken);
    }

    /// <inheritdoc />
    public override async Task UploadData(UploadDataRequest request, IServerStreamWriter<Progression> responseStream, ServerCallContext context)
    {
        var uid = request.Uid;
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> {call}: Scope: {peer}", nameof(UploadData), peer);

        // Same start-then-single-message flow, under the call name UploadData.
        await _processManager.StartUploadProcess(uid, nameof(UploadData));
        await responseStream.WriteAsync(new Progression(), context.CancellationToken);
    }

    /// <inheritdoc />
    public override async Task ImportData(ImportDataRequest request, IServerStreamWriter<Progression> responseStream, ServerCallContext context)
    {
        var uid = request.Uid;
        var peer = context.Peer;
        _logger.LogDebug(">>>>>>>>>>>>>>> {call}: Scope: {peer}", nameof(ImportData), peer);

        // Same flow again, under the call name ImportData.
        await _processManager.StartUploadProcess(uid, nameof(ImportData));
        await responseStream.WriteAsync(new Progression(), context.CancellationToken);
    }

    #endregion ========== Progress Section ==========

    #region ========== Module Section ==========

    /// <inheritdoc />
    public override Task InitializeModule(InitializeModuleRequest request, IServerStreamWriter<ModuleMessage> responseStream, ServerCallContext context)
    {
        // Maps the newer request to the older one so both RPCs share InitalizeModule.
        return InitalizeModule(_mapper.Map<InitalizeModuleRequest>(request), responseStream, context);
    }

    /// <inheritdoc />
    [Obsolete]
    public override async Task InitalizeModule(InitalizeModuleRequest request, IServerStreamWriter<ModuleMessage> responseStream, ServerCallContext context)
    {
        var lang = request.LocalizationLanguage;
        var peer = context.Peer;
        var token = context.CancellationToken;
        // The reported version is that of the assembly defining InitializeModuleRequest.
        var version = typeof(InitializeModuleRequest).Assembly.GetName().Version?.ToString();
        // The culture comes from the request's language name and the context uid from the peer
        // address. CultureInfo.GetCultureInfo throws for an unknown culture name, and that happens
        // before the bus is created.
        _context.SetCulture(CultureInfo.GetCultureInfo(lang));
        _context.SetContextUID(peer);

        // The bus returned by the router is the one read below; a null return ends the context and
        // fails the call with Internal.
        var bus = await _router.Add(_factory.CreateDataBus<ModuleMessage>(), token);

        _logger.LogDebug(">>>>>>>>>>>>>>> Initialize: Scope: {peer}, Version: {version}", peer, version);
        if (bus is null)
        {
            _context.EndContext();
            _logger.LogError("Failed to initialize data bus for peer: {peer}", peer);
            throw new RpcException(new Status(StatusCode.Internal, "Failed to initialize module. Data bus is null."));
        }

        try
        {
            var payload = new LogMessage() { Message = $">>>>>>>>>>>>>>> Initialize: Scope: {lang} {peer}, Version: {version}" };
            await responseStream.WriteAsync(new ModuleMessage() { Log = payload });

            // Bus messages and metric packages are written by two concurrent flows. The wrapper
            // lets only one write reach the gRPC stream at a time, since a server stream allows a
            // single pending write.
            var serializedStream = new SerializedStreamWriter(responseStream);
            // Started before the read loop and not awaited yet, so metrics are sent on their own
            // schedule while bus messages are forwarded.
            var periodicMetricCollector = startPeriodicMetricsCollector(serializedStream, token);

            // Forwards each non-null bus message until the bus ends or the token is cancelled,
            // which holds the call open for the life of the module session.
            await foreach (var message in bus.ReadAll(token))
            {
                if (message is not null)
                    await serializedStream.WriteAsync(message);
            }

            // The metrics loop only stops through cancellation, so if the bus ends first this
            // await keeps the call open until the token is cancelled; the
            // OperationCanceledException it then raises is caught below as a normal end.
            await periodicMetricCollector;
        }
        catch (OperationCanceledException)
        {
            _logger.LogWarning("Initialization cancelled by the peer: {peer}", peer);
        }
        catch (Exception ex)
        {
            // Other errors are logged and swallowed, so the call ends without an error status;
            // EndContext in finally runs on every path once the bus was obtained.
            _logger.LogWarning(ex, "Unhandled exception for peer: {peer}", peer);
        }
        finally
        {
            _context.EndContext();
        }

        _logger.LogDebug(">>>>>>>>>>>>>>> End: Scope: {peer}", peer);
    }

    /// <inheritdoc />
    public override async Task DownloadData(DownloadDataRequest request, IServerStreamWriter<DownloadDataResponse> responseStream, ServerCallContext context)
    {
        // One 60-second budget covers the drawing of every generated image in the request; file
        // reads and stream writes do not use this token.
        using var localContext = CancellationTokenSource.CreateLinkedTokenSource(context.CancellationToken);
        localContext.CancelAfter(TimeSpan.FromSeconds(60));
        foreach (var dataId in request.DataId)
        {
            // Ids starting with '?' are generated circle images, as produced by
            // createGeneratedIcons; any other id is a file name under the icons folder.
            if (dataId[0] == '?')
            {
                _logger.LogDebug("GRPC Driver service|GetFile|: return generated data {dataId}", dataId);
                // The color is the text after the last underscore, so "?g_0_X" gives "X". The 32
                // by 32 image comes back as base64 text and is sent as its UTF-8 bytes in one
                // message.
                var generatedFigure = Graphic.GetCircle(dataId.Split('_').Last());
                var base64 = await _drawService.GetBase64Image(32, 32, EffectTypes.None, localContext.Token, generatedFigure);

                await responseStream.WriteAsync(new DownloadDataResponse
                {
                    DataId = dataId,
                    Data = ByteString.CopyFromUtf8(base64)
                });
            }
            else
            {
                var file = dataId;
                var basePath = AppContext.BaseDirectory;

                // Resolves the id against the icons folder and compares the result with the folder
                // prefix, trailing separator included. An id that resolves outside the folder,
                // such as one with ".." segments or an absolute path, and an id naming a missing
                // file both get the fallback image.
                var iconsDir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "icons"));
                var iconsPrefix = Path.TrimEndingDirectorySeparator(iconsDir) + Path.DirectorySeparatorChar;
                string resultPath = Path.GetFullPath(Path.Combine(iconsDir, dataId));
                if (!resultPath.StartsWith(iconsPrefix, StringComparison.Ordinal) || !File.Exists(resultPath))
                {
                    resultPath = Path.Combine(iconsDir, "ax_no_file.png");
                }

                _logger.LogDebug("GRPC Driver service|GetFile|: {file}, Basepath: {baseDir}, ResultPath: {resultPath}", file, basePath, resultPath);
                try
                {
                    using var stream = new FileStream(resultPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    long streamSize = stream.Length;
                    // The chunk count is the ceiling of the size over 512 KiB, so a 1,200,000-byte
                    // file gives (1,200,000 + 524,287) / 524,288 = 3 reads. A file under one chunk
                    // gets a buffer of its exact size and one read, and an empty file sends one
                    // message with empty data.
                    const int chunkSize = 512 * 1024; // buffer
                    var isSingleChunk = streamSize < chunkSize;
                    byte[] buffer = new byte[isSingleChunk ? streamSize : chunkSize];

                    for (var i = 0; i < (isSingleChunk ? 1 : ((streamSize + chunkSize - 1) / chunkSize)); i++)
                    {
                        // A read may return fewer bytes than requested, and only buffer[..size] is
                        // encoded. Each message therefore carries exactly what was read,
                        // base64-encoded separately per chunk.
                        var size = await stream.ReadAsync(buffer.AsMemory(0, buffer.Length < chunkSize ? buffer.Length : chunkSize));
                        await responseStream.WriteAsync(new DownloadDataResponse
                        {
                            DataId = dataId,
                            Data = ByteString.CopyFromUtf8(Convert.ToBase64String(buffer[..size]))
                        });
                    }
                }
                catch (Exception ex)
                {
                    // An empty data message is written for the id before the error status, so the
                    // client can tell which id failed; the RpcException then ends the call, and
                    // ids after it are not served.
                    _logger.LogError("OOPS: Something is going wrong: {message}, {file} {eol} {stack}", ex.Message, file, Environment.NewLine, ex.StackTrace);
                    await responseStream.WriteAsync(new DownloadDataResponse
                    {
                        DataId = dataId,
                        Data = ByteString.Empty
                    });
                    throw new RpcException(new Status(StatusCode.NotFound, ex.Message));
                }
            }
        }
    }
    #endregion ========== Module Section ==========

    #region ========== Metric Section ==========
    private async Task startPeriodicMetricsCollector(IServerStreamWriter<ModuleMessage> responseStream, CancellationToken token)
    {
        // The interval is read from the metric options in seconds when the loop starts, and the
        // timer is disposed when the loop ends.
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(_metricOptions.Value.Interval));
        // Once the token is cancelled, WaitForNextTickAsync throws OperationCanceledException,
        // which ends the loop and faults the returned task.
        while (await timer.WaitForNextTickAsync(token))
        {
            try
            {
                // A failure while collecting, mapping or writing is logged, and the loop waits for
                // the next tick, so one bad tick does not stop the metrics.
                var result = await _metricCollector.Collect(token);

                var statistics = _mapper.Map<IEnumerable<StatisticMessage>>(result);

                var package = new StatisticMessagePackage();
                package.Statistics.AddRange(statistics);

                // Ticks that produce no statistics send nothing.
                if (package.Statistics.Any())
                {
                    var message = new ModuleMessage()
                    {
                        StatisticPackage = package
                    };

                    await responseStream.WriteAsync(message, token);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to collect metrics");
            }
        }
    }

    /// <summary>
    /// Lets only one write at a time reach the wrapped module stream.
    /// </summary>
    private sealed class SerializedStreamWriter : IServerStreamWriter<ModuleMessage>
    {
        private readonly IServerStreamWriter<ModuleMessage> _inner;
        /// <summary>
        /// A semaphore with a single slot, so each write waits until the previous one has finished.
        /// </summary>
        private readonly SemaphoreSlim _lock = new(1, 1);

        public SerializedStreamWriter(IServerStreamWriter<ModuleMessage> inner) => _inner = inner;

        /// <summary>
        /// Write options are read from and stored on the wrapped writer.
        /// </summary>
        public WriteOptions? WriteOptions { get => _inner.WriteOptions; set => _inner.WriteOptions = value; }

        /// <summary>
        /// Waits for the lock with no cancellation; the bus forwarding loop uses this overload.
        /// </summary>
        public Task WriteAsync(ModuleMessage message) => WriteAsync(message, CancellationToken.None);

        public async Task WriteAsync(ModuleMessage message, CancellationToken cancellationToken)
        {
            // The wait itself can be cancelled, and the slot is released only in finally after it
            // was acquired, so a cancelled wait never releases a slot it did not take.
            await _lock.WaitAsync(cancellationToken);
            try
            {
                await _inner.WriteAsync(message, cancellationToken);
            }
            finally
            {
                _lock.Release();
            }
        }
    }

    #endregion
}
