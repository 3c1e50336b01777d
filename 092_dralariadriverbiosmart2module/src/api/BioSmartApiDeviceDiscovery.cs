/*
 * Enumerates BioSmart controllers found by a device search and turns each controller, plus any
 * child devices it reports, into BaseBioSmartObject instances. FindDevices runs the search through
 * a DeviceManager. For each device found it hands a temporary ControllerClient to
 * discoverDeviceObjects, which connects, decomposes the controller with no parent, lists children
 * when supported, connects and decomposes each child under the controller's serial, and
 * disconnects. A device whose discovery throws is logged and skipped, so one unreachable
 * controller does not stop the rest. Results are streamed lazily by an iterator, one device's
 * objects at a time.
 */
using dralaria.driver.biosmart2.module.consts;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.extensions;
using dralaria.driver.biosmart2.module.sdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.service;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using System.Collections.Generic;

namespace dralaria.driver.biosmart2.module.api;

/// <summary>
/// Discovers BioSmart controllers and their child devices
/// </summary>
internal sealed class BioSmartApiDeviceDiscovery
{
    /// <summary>
    /// Timeout passed to every Connect call, for the controller and for each child alike.
    /// </summary>
    private const int CONNECT_TIMEOUT = 10;

    private readonly IStringLocalizer<BioSmart2Driver> _localizer;
    private readonly ILogger _logger;

    // ---------------------------------------------------------------------------------

    /// <summary>
    /// Default constructor
    /// </summary>
    public BioSmartApiDeviceDiscovery(
        IStringLocalizer<BioSmart2Driver> localizer,
        ILogger logger)
    {
        _localizer = localizer;
        _logger = logger;
    }

    /// <summary>
    /// Discover devices and containers of BioSmart controllers
    /// </summary>
    public IEnumerable<BaseBioSmartObject> FindDevices()
    {
        // Because the method uses yield return, none of its body runs, including this log and the
        // search, until the caller starts enumerating; a search failure therefore surfaces from
        // the first MoveNext, not from the FindDevices call.
        _logger.LogInformation(DriverConsts.LogId, "call ({Method})."
            + " Device search started", nameof(FindDevices));

        // Search adds the devices it finds to this list.
        List<DeviceInfo> devices = new();

        // The manager is disposed only when enumeration ends or the enumerator is disposed, so it
        // stays alive across every yield below.
        using var manager = new DeviceManager();
        if (!manager.Search(ref devices))
            throw new CoreException($"({nameof(FindDevices)})."
                + " Search devices error!", CoreError.InternalError);

        _logger.LogInformation(DriverConsts.LogId, "({Method})."
            + " Device search finished. Found = {Count} devices",
            nameof(FindDevices),
            devices.Count);

        foreach (var device in devices)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method})."
                + " Process device. Type = {Type}, Serial = {Serial},"
                + " Port = {Port}, IP = {Address}",
                nameof(FindDevices),
                device.Device.type,
                device.Device.serial,
                device.Device.port,
                device.Device.addr);

            List<BaseBioSmartObject> deviceObjects;
            try
            {
                // Iterator methods cannot await, so the asynchronous run is blocked on
                // synchronously; GetAwaiter().GetResult() rethrows the original exception rather
                // than an AggregateException, and the catch below logs it.
                deviceObjects = ControllerClient.RunTemporaryAsync(
                    device.Device.serial,
                    _logger,
                    client => discoverDeviceObjects(client, device)).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConsts.LogId, ex, "({Method})."
                    + " Failed to process device. Type = {Type},"
                    + " Serial = {Serial}. Skipping",
                    nameof(FindDevices), device.Device.type, device.Device.serial);
                // Any exception, including a CoreException from a failed connect or disconnect,
                // drops this device's whole object list and moves on to the next device.
                continue;
            }

            // Objects are yielded outside the try because C# forbids yield return inside a try
            // block that has a catch clause; collecting into a list first means a device
            // contributes either all of its objects or none.
            foreach (var deviceObject in deviceObjects)
                yield return deviceObject;
        }
    }

    // ---------------------------------------------------------------------------------
    
    private List<BaseBioSmartObject> discoverDeviceObjects(
        ControllerClient client,
        DeviceInfo deviceInfo)
    {
        List<BaseBioSmartObject> result = new();

        // A client for the controller itself, built from the type, serial, port and address the
        // search reported.
        var controllerSdkClient = client.CreateControllerClientForDiscovery(
            deviceInfo.Device.type,
            deviceInfo.Device.serial,
            deviceInfo.Device.port,
            deviceInfo.Device.addr);

        _logger.LogInformation(DriverConsts.LogId, "({Method})."
            + " Start connect with timeout = {Timeout}",
            nameof(FindDevices),
            CONNECT_TIMEOUT);

        if (!controllerSdkClient.Connect(CONNECT_TIMEOUT))
            throw new CoreException(
                controllerSdkClient.GetErrorMessage(_localizer),
                CoreError.InternalError);

        _logger.LogInformation(DriverConsts.LogId, "({Method}). Controller connected",
            nameof(FindDevices));

        // The controller's own objects go first with a null parent; for example, a controller with
        // two children yields its own objects, then child one's, then child two's.
        result.AddRange(BioSmartObjectDecomposer.Decompose(controllerSdkClient, null));

        // Get controller children
        List<uint> children = new();
        // Children are only looked for when the controller advertises the feature; a false return
        // from SearchChild is treated the same as having none, so only the controller objects are
        // returned.
        if (!controllerSdkClient.HasFeature(Features.SearchChildren) ||
            !controllerSdkClient.SearchChild(ref children))
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method})."
                + " Controller doesn't have children",
                nameof(FindDevices));

            // The controller is disconnected on this early path too, since the final disconnect
            // below is not reached.
            if (!controllerSdkClient.Disconnect())
                throw new CoreException(
                    controllerSdkClient.GetErrorMessage(_localizer),
                    CoreError.InternalError);

            return result;
        }

        _logger.LogInformation(DriverConsts.LogId, "({Method})."
            + " Controller have children. Count of children = {Count}",
            nameof(FindDevices),
            children.Count);

        foreach (var child in children)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method})."
                + " Process child = {Child}. Start connection with timeout = {Timeout}",
                nameof(FindDevices),
                child,
                CONNECT_TIMEOUT);

            // Each child client comes from the same temporary ControllerClient, and each child is
            // connected, decomposed and disconnected before the next one is opened, so only one
            // child connection is open at a time.
            var childSdkClient = client.CreateChildClientForDiscovery(child);

            if (!childSdkClient.Connect(CONNECT_TIMEOUT))
                throw new CoreException(
                    controllerSdkClient.GetErrorMessage(_localizer),
                    CoreError.InternalError);

            _logger.LogInformation(DriverConsts.LogId, "({Method})."
                + " Process child = {Child}. Connected. Serial = {Serial}",
                nameof(FindDevices),
                child,
                childSdkClient.Serial);

            // Passing the controller serial links each child's objects to their parent controller.
            result.AddRange(BioSmartObjectDecomposer.Decompose(childSdkClient, controllerSdkClient.Serial));

            if (!childSdkClient.Disconnect())
                throw new CoreException(
                    controllerSdkClient.GetErrorMessage(_localizer),
                    CoreError.InternalError);

            _logger.LogInformation(DriverConsts.LogId, "({Method})."
                + " Process child = {Child}. Disconnected",
                nameof(FindDevices),
                child);
        }

        // Disconnect from controller
        if (!controllerSdkClient.Disconnect())
            throw new CoreException(
                controllerSdkClient.GetErrorMessage(_localizer),
                CoreError.InternalError);

        _logger.LogInformation(DriverConsts.LogId, "({Method}). Controller disconnected",
            nameof(FindDevices));

        return result;
    }
}
