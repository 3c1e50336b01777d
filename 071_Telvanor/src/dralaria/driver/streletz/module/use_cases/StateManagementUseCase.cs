/*
 * Loads the gateway's starting picture and writes it onto the unit tree under a root node.
 * SetupInitialStatesAsync first fetches system and segment connection state and applies them to
 * the root and to segment units. It then fetches several device-state lists in parallel and
 * applies each entry to the unit found by its object GUID. Before writing a new state, every apply
 * step disables that unit's currently active states. A unit's state list is written to the root's
 * DataBus only when Update reports a change. Errors are logged per item or per stage and never
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvanor.StreletzIntegral.Api.Types;
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.service;
using dralaria.driver.streletz.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.extension;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.streletz.module.use_cases;

internal sealed class StateManagementUseCase
{
    private readonly ILogger<StateManagementUseCase> _logger;
    /// <summary>
    /// Used only by ApplyStateToUnit to name device states; connection states use the localizer
    /// passed into SetupInitialStatesAsync instead.
    /// </summary>
    private readonly IStringLocalizer<StreletzDriver> _localizer;

    public StateManagementUseCase(
        ILogger<StateManagementUseCase> logger,
        IStringLocalizer<StreletzDriver> stringLocalizer)
    {
        _logger = logger;
        _localizer = stringLocalizer;
    }

    /// <summary>
    /// Entry point of the class. Every step is wrapped in try/catch, so the returned task completes
    /// normally even when the API throws. A cancelled token surfaces here as a logged error, not as
    /// a cancelled task.
    /// </summary>
    public async Task SetupInitialStatesAsync(
        RootNode<IStreletzGateway> root,
        IStringLocalizer localizer,
        CancellationToken token)
    {
        // Without DeviceLogic there is nothing to query, so no unit is reset or written.
        var api = root.DeviceLogic;
        if (api is null)
        {
            _logger.LogWarning(DriverConst.LogId, "API not available for state setup");
            return;
        }

        try
        {
            _logger.LogInformation(DriverConst.LogId, "Setting up initial states for all units");

            // Both connection fetches complete before any apply. If either throws, the catch below
            // is reached with no unit changed.
            var systemState = await api.GetInitialSystemConnectionStateAsync(token);
            var segmentStates = await api.GetInitialSegmentConnectionStateAsync(token);

            // Order matters: root system state, then segment states, then device states. Each
            // stage catches its own errors, so a failure in one stage does not stop the later
            // ones.
            await ApplySystemConnectionStateAsync(root, systemState, localizer, token);
            await ApplySegmentConnectionStatesAsync(root, segmentStates, localizer, token);
            await LoadInitialDeviceStatesAsync(root, token);

            _logger.LogInformation(DriverConst.LogId, "Initial state setup completed");
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, "Failed to setup initial states");
        }
    }

    /// <summary>
    /// Sets the root unit's single connection state from the system-wide summary. Only
    /// AreAllConnectionsNormal decides the result; ServerConnectionState and StatusText are only
    /// logged.
    /// </summary>
    private async Task ApplySystemConnectionStateAsync(
        RootNode<IStreletzGateway> root,
        Telvanor.StreletzIntegral.Api.Types.SystemConnectionStateInfo systemState,
        IStringLocalizer localizer,
        CancellationToken token)
    {
        try
        {
            // Example: AreAllConnectionsNormal false gives "DISCONNECTED" with Critical, and the
            // localizer key becomes "st_disconnected".
            var connectionState = systemState.AreAllConnectionsNormal ? "CONNECTED" : "DISCONNECTED";
            var alarmLevel = systemState.AreAllConnectionsNormal ? AlarmLevel.NONE : AlarmLevel.Critical;

            // Сбрасываем все активные состояния перед установкой новых
            ResetUnitStates(root);

            // Create and update connection state
            var state = root.CreateState(
                connectionState,
                localizer[$"st_{connectionState.ToLower()}"],
                true,
                alarmLevel);

            // Update returns true only when the list changed; the DataBus write is skipped
            // otherwise.
            if (root.ListCurrentStates.Update(state))
            {
                await root.DataBus.Write(root.ListCurrentStates, token);
            }

            _logger.LogInformation(DriverConst.LogId,
                "System connection state: {State} (AllNormal: {AllNormal}, ServerState: {ServerState})",
                connectionState,
                systemState.AreAllConnectionsNormal,
                systemState.ServerConnectionState);

            // StatusText goes only to the debug log and never into the unit state.
            if (!string.IsNullOrEmpty(systemState.StatusText))
            {
                _logger.LogDebug(DriverConst.LogId,
                    "System status: {StatusText}",
                    systemState.StatusText);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, "Failed to apply system connection state");
        }
    }

    /// <summary>
    /// Applies one connection state per segment entry. Each iteration has its own try/catch, so a
    /// failing entry does not stop the rest of the list.
    /// </summary>
    private async Task ApplySegmentConnectionStatesAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<Telvanor.StreletzIntegral.Api.Types.SegmentConnectionStateInfo> segmentStates,
        IStringLocalizer localizer,
        CancellationToken token)
    {
        foreach (var segmentState in segmentStates)
        {
            try
            {
                // Segments are matched by ObjectGuid. Entries with no matching unit are logged at
                // debug level and skipped without touching any unit.
                var segment = root.GetUnitByDeviceId(segmentState.ObjectGuid);

                if (segment is null)
                {
                    _logger.LogDebug(DriverConst.LogId,
                        "Segment unit not found for GUID {ObjectGuid}",
                        segmentState.ObjectGuid);
                    continue;
                }

                // Either error flag counts as an error.
                var hasError = segmentState.HardwareServerError || segmentState.DeviceConnectionError;
                // CONNECTED needs both IsStarted and no error. Example: IsStarted false with both
                // error flags false gives "DISCONNECTED" but alarm NONE, because only errors raise
                // Critical.
                var connectionState = segmentState.IsStarted && !hasError ? "CONNECTED" : "DISCONNECTED";

                var alarmLevel = hasError
                    ? AlarmLevel.Critical
                    : AlarmLevel.NONE;

                // Сбрасываем все активные состояния перед установкой новых
                ResetUnitStates(segment);

                var stateInfo = segment.CreateState(
                    connectionState,
                    localizer[$"st_{connectionState.ToLower()}"],
                    true,
                    alarmLevel);

                if (segment.ListCurrentStates.Update(stateInfo))
                {
                    // The segment's own state list is published through the root's DataBus.
                    await root.DataBus.Write(segment.ListCurrentStates, token);
                }

                _logger.LogInformation(DriverConst.LogId,
                    "Segment {SegmentUid} connection state: {State} (Started: {IsStarted}, HwError: {HwError}, DevError: {DevError})",
                    segment.Uid,
                    connectionState,
                    segmentState.IsStarted,
                    segmentState.HardwareServerError,
                    segmentState.DeviceConnectionError);

                // ErrorMessage is only logged as a warning; it does not affect state or alarm
                // level.
                if (!string.IsNullOrEmpty(segmentState.ErrorMessage))
                {
                    _logger.LogWarning(DriverConst.LogId,
                        "Segment {SegmentUid} error: {ErrorMessage}",
                        segment.Uid,
                        segmentState.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex,
                    "Failed to apply connection state for segment {ObjectGuid}",
                    segmentState.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Fetches seven device-state lists concurrently and then applies six of them in a fixed
    /// sequence. A single outer try means one failed request abandons the whole load.
    /// </summary>
    private async Task LoadInitialDeviceStatesAsync(
        RootNode<IStreletzGateway> root,
        CancellationToken token)
    {
        var api = root.DeviceLogic;
        // Checked again here because this method reads DeviceLogic on its own.
        if (api is null) return;

        try
        {
            _logger.LogDebug(DriverConst.LogId, "Loading initial device states from API");

            // Запускаем все запросы параллельно
            var partInfosTask = api.GetPartitionsInfosAsync(token);
            // The API calls return ValueTask, so they are converted with AsTask below to be
            // awaited together by Task.WhenAll. Task.WhenAll faults if any request fails, and then
            // no category is processed.
            var partGroupInfosTask = api.GetPartitionGroupsInfosAsync(token);
            var zoneInfosTask = api.GetFireAutomaticZonesInfosAsync(token);
            var outputInfosTask = api.GetOutputGroupsInfosAsync(token);
            var geoDevicesTask = api.GetAllGeoDevicesAsync(token);
            var analogValuesTask = api.GetInitialAnalogValuesAsync(token);
            var geodataTask = api.GetInitialGeodataInfoItemsAsync(token);

            // Ждем завершения всех запросов
            await Task.WhenAll(
                partInfosTask.AsTask(),
                partGroupInfosTask.AsTask(),
                zoneInfosTask.AsTask(),
                outputInfosTask.AsTask(),
                geoDevicesTask.AsTask(),
                analogValuesTask.AsTask(),
                geodataTask.AsTask());

            // Обрабатываем результаты
            await ProcessPartitionInfosAsync(root, partInfosTask.Result, token);
            // Reading Result here does not block, because WhenAll has already completed every
            // task. The categories are then applied one after another, not concurrently.
            await ProcessPartitionGroupInfosAsync(root, partGroupInfosTask.Result, token);
            await ProcessFireZoneInfosAsync(root, zoneInfosTask.Result, token);
            await ProcessOutputGroupInfosAsync(root, outputInfosTask.Result, token);
            await ProcessGeoDeviceInfosAsync(root, geoDevicesTask.Result, token);
            await ProcessAnalogValuesAsync(root, analogValuesTask.Result, token);

            // The summary counts cover partitions, outputs, zones, geo devices and analog values.
            _logger.LogInformation(DriverConst.LogId,
                "Initial device states loaded - Partitions: {PartCount}, Outputs: {OutCount}, Zones: {ZoneCount}, Geo devices: {GeoCount}, Analog values: {AnalogCount}",
                partInfosTask.Result.Count,
                outputInfosTask.Result.Count,
                zoneInfosTask.Result.Count,
                geoDevicesTask.Result.Count,
                analogValuesTask.Result.Count);
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, "Failed to load initial device states");
        }
    }

    /// <summary>
    /// Disables every state currently marked active on the unit. ToList takes a snapshot of the
    /// state identifiers before DisableStates is called. This method does not write to the DataBus;
    /// publishing happens only after the caller's later Update reports a change.
    /// </summary>
    private static void ResetUnitStates(IUnit unit)
    {
        var activeStates = unit.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => x.State)
            .ToList();

        // An empty snapshot skips the DisableStates call.
        if (activeStates.Any())
        {
            unit.ListCurrentStates.DisableStates(activeStates);
        }
    }


    /// <summary>
    /// Applies each partition entry's API state to its unit. Entries lacking a GUID or a State are
    /// skipped silently. Unmatched GUIDs are logged at debug level. A failing entry is logged with
    /// its GUID, and the loop continues.
    /// </summary>
    private async Task ProcessPartitionInfosAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<LogicalObjectInfo> partitionInfos,
        CancellationToken token)
    {
        foreach (var partInfo in partitionInfos)
        {
            try
            {
                // This check guarantees the non-null GUID and State used below.
                if (partInfo.Info?.ObjectGuid is null || partInfo.State is null)
                    continue;

                var partition = root.GetUnitByDeviceId(partInfo.Info.ObjectGuid);
                if (partition is null)
                {
                    _logger.LogDebug(DriverConst.LogId, "Partition unit not found for GUID {ObjectGuid}",
                        partInfo.Info.ObjectGuid);
                    continue;
                }

                // Сбрасываем все активные состояния перед установкой нового
                ResetUnitStates(partition);

                await ApplyStateToUnit(root, partition, partInfo.State, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Failed to process partition info {ObjectGuid}",
                    partInfo.Info?.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Same skip, reset and apply sequence as for partitions, applied to partition-group entries.
    /// </summary>
    private async Task ProcessPartitionGroupInfosAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<LogicalObjectInfo> partitionGroupInfos,
        CancellationToken token)
    {
        foreach (var groupInfo in partitionGroupInfos)
        {
            try
            {
                if (groupInfo.Info?.ObjectGuid is null || groupInfo.State is null)
                    continue;

                var partitionGroup = root.GetUnitByDeviceId(groupInfo.Info.ObjectGuid);
                if (partitionGroup is null)
                {
                    _logger.LogDebug(DriverConst.LogId, "Partition group unit not found for GUID {ObjectGuid}",
                        groupInfo.Info!.ObjectGuid);
                    continue;
                }

                // Сбрасываем все активные состояния перед установкой нового
                ResetUnitStates(partitionGroup);

                await ApplyStateToUnit(root, partitionGroup, groupInfo.State, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Failed to process partition group info {ObjectGuid}",
                    groupInfo.Info?.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Same skip, reset and apply sequence, applied to fire-zone entries.
    /// </summary>
    private async Task ProcessFireZoneInfosAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<LogicalObjectInfo> fireZoneInfos,
        CancellationToken token)
    {
        foreach (var zoneInfo in fireZoneInfos)
        {
            try
            {
                if (zoneInfo.Info?.ObjectGuid is null || zoneInfo.State is null)
                    continue;

                var zone = root.GetUnitByDeviceId(zoneInfo.Info.ObjectGuid);
                if (zone is null)
                {
                    _logger.LogDebug(DriverConst.LogId, "Fire zone unit not found for GUID {ObjectGuid}",
                        zoneInfo.Info!.ObjectGuid);
                    continue;
                }

                // Сбрасываем все активные состояния перед установкой нового
                ResetUnitStates(zone);

                await ApplyStateToUnit(root, zone, zoneInfo.State, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Failed to process fire zone info {ObjectGuid}",
                    zoneInfo.Info?.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Same skip, reset and apply sequence, applied to output-group entries.
    /// </summary>
    private async Task ProcessOutputGroupInfosAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<LogicalObjectInfo> outputGroupInfos,
        CancellationToken token)
    {
        foreach (var groupInfo in outputGroupInfos)
        {
            try
            {
                if (groupInfo.Info?.ObjectGuid is null || groupInfo.State is null)
                    continue;

                var outputGroup = root.GetUnitByDeviceId(groupInfo.Info.ObjectGuid);
                if (outputGroup is null)
                {
                    _logger.LogDebug(DriverConst.LogId, "Output group unit not found for GUID {ObjectGuid}",
                        groupInfo.Info!.ObjectGuid);
                    continue;
                }

                // Сбрасываем все активные состояния перед установкой нового
                ResetUnitStates(outputGroup);

                await ApplyStateToUnit(root, outputGroup, groupInfo.State, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Failed to process output group info {ObjectGuid}",
                    groupInfo.Info?.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Same skip, reset and apply sequence, applied to geo-device entries, which arrive as
    /// DeviceInfo rather than LogicalObjectInfo.
    /// </summary>
    private async Task ProcessGeoDeviceInfosAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<DeviceInfo> geoDeviceInfos,
        CancellationToken token)
    {
        // A null or empty list returns early after a debug log. The other Process methods
        // enumerate their list without this check.
        if (geoDeviceInfos is null || geoDeviceInfos.Count == 0)
        {
            _logger.LogDebug(DriverConst.LogId, "No geo device infos received");
            return;
        }

        foreach (var deviceInfo in geoDeviceInfos)
        {
            try
            {
                if (deviceInfo.Info?.ObjectGuid is null || deviceInfo.State is null)
                    continue;

                var device = root.GetUnitByDeviceId(deviceInfo.Info.ObjectGuid);
                if (device is null)
                {
                    _logger.LogDebug(DriverConst.LogId, "Geo device unit not found for GUID {ObjectGuid}",
                        deviceInfo.Info!.ObjectGuid);
                    continue;
                }

                // Сбрасываем все активные состояния перед установкой нового
                ResetUnitStates(device);

                await ApplyStateToUnit(root, device, deviceInfo.State, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Failed to process geo device info {ObjectGuid}",
                    deviceInfo.Info?.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Sets one state per analog-value object from its AvState. This path does not use
    /// ApplyStateToUnit or the object-state-code mapping.
    /// </summary>
    private async Task ProcessAnalogValuesAsync(
        RootNode<IStreletzGateway> root,
        IReadOnlyList<AnalogValuesObject> analogValues,
        CancellationToken token)
    {
        foreach (var avObject in analogValues)
        {
            try
            {
                // Only the GUID is checked here; AvState is passed on as is to the two Determine
                // methods.
                if (avObject.AvInfo?.ObjectGuid is null)
                    continue;

                var unit = root.GetUnitByDeviceId(avObject.AvInfo.ObjectGuid);
                if (unit is null)
                {
                    _logger.LogDebug(DriverConst.LogId, "Analog values unit not found for GUID {ObjectGuid}",
                        avObject.AvInfo.ObjectGuid);
                    continue;
                }

                // Сбрасываем все активные состояния перед установкой нового
                var activeStates = unit.ListCurrentStates.StatesCollection
                    .Where(x => x.IsActive)
                    .Select(x => x.State)
                    .ToList();

                // This performs the same reset as ResetUnitStates, written inline.
                if (activeStates.Any())
                {
                    unit.ListCurrentStates.DisableStates(activeStates);
                }

                var state = DetermineAnalogValueState(avObject.AvState);
                var alarm = DetermineAnalogValueAlarmLevel(avObject.AvState);

                // The raw state code is used as both name and description, so analog states are
                // not localized, unlike the other paths.
                var stateInfo = unit.CreateState(state, state, true, alarm);
                if (unit.ListCurrentStates.Update(stateInfo))
                {
                    await root.DataBus.Write(unit.ListCurrentStates, token);
                }

                _logger.LogDebug(DriverConst.LogId, "Initialized analog value state for unit {UnitUid}: {State}",
                    unit.Uid, state);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Failed to process analog value {ObjectGuid}",
                    avObject.AvInfo?.ObjectGuid);
            }
        }
    }

    /// <summary>
    /// Maps the API state, creates an active state with a localized description, and publishes it
    /// if the list changed. It does not reset the unit; every caller does that first.
    /// </summary>
    private async Task ApplyStateToUnit(
        RootNode<IStreletzGateway> root,
        IUnit unit,
        Telvanor.StreletzIntegral.Api.Types.State apiState,
        CancellationToken token)
    {
        var (driverState, alarmLevel) = MapApiStateToDriverState(apiState, unit);

        if (!string.IsNullOrEmpty(driverState))
        {
            // Example: driverState "ARM" looks up the key "st_arm" in the injected localizer.
            var stateInfo = unit.CreateState(driverState, _localizer[$"st_{driverState.ToLower()}"], true, alarmLevel);

            if (unit.ListCurrentStates.Update(stateInfo))
            {
                await root.DataBus.Write(unit.ListCurrentStates, token);
            }

            _logger.LogDebug(DriverConst.LogId, "Initialized unit {UnitUid} state to {State} (code: {StateCode})",
                unit.Uid, driverState, apiState.ObjectStateCode);
        }
    }

    /// <summary>
    /// Two independent switches: the alarm level depends only on ObjectStateCode, while the state
    /// name can also depend on the unit's InternalType, its Type and the flags.
    /// </summary>
    private (string State, AlarmLevel Alarm) MapApiStateToDriverState(Telvanor.StreletzIntegral.Api.Types.State apiState,
        IUnit unit)
    {
        // Example: code 8 gives Warning, but code 8 has no arm in the state switch, so the result
        // is ("NORMAL", Warning).
        var alarm = apiState.ObjectStateCode switch
        {
            4 => AlarmLevel.Critical,
            8 => AlarmLevel.Warning,
            9 => AlarmLevel.Critical,
            _ => AlarmLevel.NONE
        };

        // Arms are tried top to bottom and the first match wins. Codes 1, 2 and 5 produce ARM or
        // DISARM only for the two partition-like internal types; any other unit with those codes
        // falls to "NORMAL". Code 9 yields "ALARM" whatever the warning flags are, and code 3
        // yields "ACTIVE" only for Relay units.
        var state = apiState.ObjectStateCode switch
        {
            // On - состояние в зависимости от типа юнита
            1 when unit.InternalType is "AX_STRELETZ_PARTITION" or "AX_STRELETZ_GLOBAL_ZONE_GROUP" =>
                apiState.Flags?.DelaysGuardOn == true ? "ARM" : "NORMAL",

            // Off
            2 when unit.InternalType is "AX_STRELETZ_PARTITION" or "AX_STRELETZ_GLOBAL_ZONE_GROUP" => "DISARM",

            5 when unit.InternalType is "AX_STRELETZ_PARTITION" or "AX_STRELETZ_GLOBAL_ZONE_GROUP" => "ARM",

            // Выходы и реле; для других типов проверяем флаг Activation
            7 when unit.InternalType == "AX_STRELETZ_GROUP_OUTPUTS" => "ACTIVE",
            7 when unit.InternalType == "AX_STRELETZ_RROP_RADIO_RELAY" => "ACTIVE",
            7 when unit.InternalType == "AX_STRELETZ_IO_DEVICE_RELAY" => "ACTIVE",
            7 when apiState.Flags?.Activation == true => "ACCESS_IN",
            7 => "NORMAL",

            // Disabled
            0 => "DISCONNECTED",

            // Fault
            4 when apiState.Flags?.Break == true => "CRACKED",
            4 => "FAULT",

            // Alarm
            9 when apiState.Flags?.WarningPanic == true => "ALARM",
            9 when apiState.Flags?.WarningFire == true => "ALARM",
            9 when apiState.Flags?.WarningTechnological == true => "ALARM",
            9 when apiState.Flags?.WarningGuard == true => "ALARM",
            9 => "ALARM",

            3 when unit.Type == UnitType.Relay => "ACTIVE",

            // Other states
            _ => "NORMAL"
        };

        // Example: code 7 on a unit that is not one of the three output or relay types, with
        // Flags.Activation true, returns ("ACCESS_IN", NONE). With Flags null it returns
        // ("NORMAL", NONE).
        return (state, alarm);
    }

    /// <summary>
    /// A non-empty Fault other than the one literal accepted as normal wins first. Otherwise the
    /// OPcolor literal decides. Missing values give "NORMAL".
    /// </summary>
    private string DetermineAnalogValueState(Telvanor.StreletzIntegral.Api.Types.AnalogValuesState avState)
    {
        // Простая логика определения состояния аналогового параметра
        if (!string.IsNullOrEmpty(avState.Fault) && avState.Fault != "Норма")
            return "ALARM";

        if (avState.OPcolor == "orangeredColor") // Красный = тревога
            return "ALARM";

        return "NORMAL";
    }

    /// <summary>
    /// Kept parallel to DetermineAnalogValueState, but the two causes give different levels: an
    /// abnormal Fault gives Critical and the color alone gives Warning.
    /// </summary>
    private AlarmLevel DetermineAnalogValueAlarmLevel(Telvanor.StreletzIntegral.Api.Types.AnalogValuesState avState)
    {
        if (!string.IsNullOrEmpty(avState.Fault) && avState.Fault != "Норма")
            return AlarmLevel.Critical;

        // Example: Fault empty and OPcolor "orangeredColor" give the state "ALARM" with level
        // Warning, not Critical.
        if (avState.OPcolor == "orangeredColor")
            return AlarmLevel.Warning;

        return AlarmLevel.NONE;
    }
}
