/*
 * Polls the controller for its mode and state, turns them into unit states and pushes those onto
 * the data bus until the token is cancelled. GetStates first warns about reported data for line
 * controllers or detectors that are absent from the unit tree. It then loops: the mode goes to the
 * root, and the state snapshot goes to the two line controllers (which also handle their
 * detectors), then segments, LIP inputs, outputs and inputs, in that order. When manual_reset is
 * on, detector, segment, LIP input and input flags are OR-ed with flags cached in the repository.
 * The combined flags are written back, so a raised alarm stays raised across polls as far as this
 * code goes.
 */
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.units.children;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.consts;
using static dralaria.driver.peridect_plus.module.utils.ModelExtension;
using static dralaria.driver.peridect_plus.module.utils.StateExtension;

namespace dralaria.driver.peridect_plus.module.api.impl;

/// <summary>
/// Every state change goes through SetState with the caller's bus and this instance's localizer.
/// The repository holds the per-unit flag cache used for manual reset.
/// </summary>
internal sealed class StateApi(IPeridectPlusApi api,
    PeridectPlusOptions options,
    IPeridectPlusRepository repository,
    IStringLocalizer localizer,
    ILogger logger) : IStateApi
{
    private readonly IPeridectPlusApi _api = api;
    private readonly PeridectPlusOptions _options = options;
    private readonly IPeridectPlusRepository _repository = repository;
    private readonly IStringLocalizer _localizer = localizer;
    private readonly ILogger _logger = logger;

    public async Task GetStates(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // The first snapshot comes from GetStateBefore(DateTime.Now) and later ones from GetState.
        // Each result's Data is read only after its Success flag is checked.
        var stateApiResult = await _api.GetStateBefore(DateTime.Now, token);
        var modeApiResult = await _api.GetMode(token);

        if (stateApiResult.Success)
        {
            // Only controller addresses 1 and 2 are checked, matching LcpNumber.First and Second
            // used in the loop; i - 1 maps address 1 to LcpDspCount[0].
            for (var i = 1; i <= 2; i++)
            {
                var lcp = root.GetChildren()
                    .FirstOrDefault(x => x is LineController y && y.Address == i) as LineController;

                if (lcp is null)
                {
                    // A missing controller is reported only if the device counts at least one DSP
                    // on that line; either way the line is then skipped.
                    if (stateApiResult.Data!.LcpDspCount[i - 1] > 0)
                    {
                        _logger.LogWarning(Driver.LogId, "State of non-existent unit. Address: {0}. InternalType: {1}",
                        i, "DRALARIA_PERIDECT_PLUS_LINE_CONTROLLER");
                    }
                    continue;
                }

                foreach (var (state, address) in stateApiResult.Data!.GetDspValues((LcpNumber)i))
                {
                    {
                        // Detector Address is 1-based and DSP address 0-based, so detector 5
                        // matches address 4. An unmatched address is reported only when its value
                        // is 250 or less.
                        if (lcp.GetNode(x => x is IDetector d && d.Address - 1 == address) is not IDetector &&
                        state <= 250)
                        {
                            _logger.LogWarning(Driver.LogId, "State of non-existent unit. Address: {0}. InternalType: {1}",
                            address, "DRALARIA_PERIDECT_PLUS_DETECTOR");
                        }
                    }
                }
            }
        }

        // Each pass publishes the results fetched at the end of the previous pass, or before the
        // loop on the first pass, then sleeps and refetches. Cancellation ends the loop at the
        // next check; during the delay Task.Delay throws OperationCanceledException instead.
        while (!token.IsCancellationRequested)
        {
            if (modeApiResult.Success)
            {
                var mode = modeApiResult.Data!;

                await root.SetState(bus, _localizer, mode.GetState(), token);
            }
            if (stateApiResult.Success)
            {
                var state = stateApiResult.Data!;

                // The whole snapshot is serialised only when Trace logging is enabled and
                // ExtendedLog is set.
                if (_logger.IsEnabled(LogLevel.Trace) && _options.ExtendedLog)
                {
                    _logger.LogTrace(Driver.LogId, "State data: {0}",
                        JsonSerializerExtension.Serialize(state));
                }

                // Controllers go first because setLcpStates sets their ACTIVE status and then,
                // relying on it, updates that line's detectors.
                await setLcpStates(state, LcpNumber.First, root, bus, token);
                await setLcpStates(state, LcpNumber.Second, root, bus, token);
                await setSegmentStates(state, root, bus, token);
                await setLipInputStates(state, root, bus, token);
                await setOutputStates(state, root, bus, token);
                await setInputStates(state, root, bus, token);
            }

            // polling_interval from the root settings, in milliseconds, defaulting to 500.
            await Task.Delay(root.Settings.Get<int>("polling_interval", 500), token);

            modeApiResult = await _api.GetMode(token);
            stateApiResult = await _api.GetState(token);
        }
    }

    /// <summary>
    /// LcpNumber serves both as the controller Address and, minus one, as the index into LcpStatus
    /// and Errors.Lcp. An unconfigured controller is skipped together with its detectors.
    /// </summary>
    private async Task setLcpStates(PeridectState state, LcpNumber lcpNumber, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var s = (int)lcpNumber - 1;
        var lcpState = state.LcpStatus[s];
        var errorState = state.Errors.Lcp[s];
        var lcp = root.GetChildren().FirstOrDefault(x => x is LineController y && y.Address == (int)lcpNumber) as LineController;

        if (lcp is null)
        {
            return;
        }

        // Two states are set: the role, then one status taken by first match. An inactive error
        // entry gives DISCONNECTED; after that come the error flag, power-up, bus inactive, and
        // LINE_BREAK when every SensorsAnalog byte is 0xFF. Anything else is ACTIVE. The
        // LINE_BREAK test scans all of state.SensorsAnalog, not a per-line slice.
        foreach (var resultState in new[] {
                lcpState.IsSlave ? "SLAVE" : "MASTER",
                !errorState.Active ? "DISCONNECTED" :
                    errorState.Error ? "ERROR" :
                    lcpState.PowerUp ? "POWER_UP" :
                    lcpState.Inactive ? "BUS_INACTIVE" :
                    state.SensorsAnalog.All(x => x == 0xFF) ?
                        "LINE_BREAK" :
                        "ACTIVE"
            })
        {
            await lcp.SetState(bus, _localizer, resultState, token);
        }

        // Must run after the status is set, since setDetectorStates reads the controller's ACTIVE
        // state.
        await setDetectorStates(state, root, lcp, bus, token);
    }

    private async Task setDetectorStates(PeridectState state, IUnit root, IBaseUnit lcp, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        AlarmableUnitSettings? settings;

        // When the controller is not ACTIVE, every direct child is set to UNKNOWN, and the DSP
        // data and the cache are not touched.
        if (!lcp.IsActiveStates("ACTIVE"))
        {
            foreach (var detector in lcp.GetChildren())
            {
                await detector.SetState(bus, _localizer, "UNKNOWN", token);
            }
            return;
        }

        // manual_reset defaults to true when the setting is absent.
        var manualReset = root.Settings.Get("manual_reset", true);

        foreach (var (detectorState, address) in state.GetDspValues((LcpNumber)lcp.Address))
        {
            if (lcp.GetNode(x => x is IDetector d && (d.Address - 1) == address) is not IDetector detector)
            {
                continue;
            }

            // A disarmed detector is reported NORMAL whatever its data, and its cached flags are
            // neither read nor updated.
            if (detector.IsActiveStates("DISARM"))
            {
                await detector.SetState(bus, _localizer, "NORMAL", token);
                continue;
            }

            // Values 254 and 255 map to fixed states. Any other value reads the prealarm and alarm
            // flags at the detector's 0-based address.
            switch (detectorState)
            {
                case 254:
                    {
                        await detector.SetState(bus, _localizer, "DETECTION_BUS_ERROR", token);
                    }
                    break;

                case 255:
                    {
                        await detector.SetState(bus, _localizer, "UNKNOWN", token);
                    }
                    break;

                default:
                    {
                        var prealarm = state.SensorsPrealarm[address];
                        var alarm1 = state.SensorsAlarm1[address];
                        var alarm2 = state.SensorsAlarm2[address];

                        // settings is assigned inside the condition only when manualReset is true.
                        // With manual reset off the cache is not read, but it is still overwritten
                        // below.
                        if (manualReset &&
                            (settings = await _repository.GetCachedSettings(detector.InternalType, detector.Uid, token)) is not null)
                        {
                            prealarm |= settings!.Prealarm;
                            alarm1 |= settings!.Alarm1;
                            alarm2 |= settings!.Alarm2;
                        }

                        // Several states can be set in one pass, in PREALARM, ALARM1, ALARM2
                        // order; NORMAL is set only when no flag is raised.
                        if (prealarm || alarm1 || alarm2)
                        {
                            if (prealarm)
                            {
                                await detector.SetState(bus, _localizer, "PREALARM", token);
                            }
                            if (alarm1)
                            {
                                await detector.SetState(bus, _localizer, "ALARM1", token);
                            }
                            if (alarm2)
                            {
                                await detector.SetState(bus, _localizer, "ALARM2", token);
                            }
                        }
                        else
                        {
                            await detector.SetState(bus, _localizer, "NORMAL", token);
                        }

                        // Writes back the combined flags, so with manual reset on a flag that
                        // became true stays true here until the cache is changed elsewhere.
                        await _repository.UpdateCachedSettings(detector.InternalType, detector.Uid, x =>
                        {
                            x.Prealarm = prealarm;
                            x.Alarm1 = alarm1;
                            x.Alarm2 = alarm2;
                        }, token);
                    }
                    break;
            }
        }
    }

    private async Task setSegmentStates(PeridectState state, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var manualReset = root.Settings.Get("manual_reset", true);

        // Segments are gathered from the whole unit tree, not only from under the line
        // controllers.
        foreach (var segment in root.GetNodes().OfType<ISegment>())
        {
            if (segment.IsActiveStates("DISARM"))
            {
                await segment.SetState(bus, _localizer, "NORMAL", token);
                continue;
            }

            // Bounds are 1-based and inclusive: StartAddress 3 and EndAddress 5 cover array
            // indexes 2 to 4.
            var start = segment.StartAddress - 1;
            var end = segment.EndAddress - 1;
            var isUnknown = true;
            var isActive = false;
            var prealarm = false;
            var alarm1 = false;
            var alarm2 = false;

            for (var i = start; i <= end; i++)
            {
                // Only addresses holding a disarmed detector are left out. Any other address,
                // including one with no detector at all, adds its flags.
                if (root.GetNode(x => x is IDetector d && (d.Address - 1) == i &&
                    d.IsActiveStates("DISARM")) is not IUnit)
                {
                    isUnknown = false;
                    isActive |= state.SensorsAnalog[i] <= 250;
                    prealarm |= state.SensorsPrealarm[i];
                    alarm1 |= state.SensorsAlarm1[i];
                    alarm2 |= state.SensorsAlarm2[i];
                }
            }

            // If some address counted but none had an analog value of 250 or less, the segment is
            // UNKNOWN and its cache stays untouched. If every address was left out, isUnknown
            // stays true, and the segment is judged on the cached flags alone.
            if (!isUnknown && !isActive)
            {
                await segment.SetState(bus, _localizer, "UNKNOWN", token);
                continue;
            }

            // Same latching as detectors: cached flags are OR-ed in, and the result is written
            // back after the states are set.
            if (manualReset &&
                (await _repository.GetCachedSettings(segment.InternalType, segment.Uid, token) is AlarmableUnitSettings settings))
            {
                prealarm |= settings.Prealarm;
                alarm1 |= settings.Alarm1;
                alarm2 |= settings.Alarm2;
            }

            if (prealarm || alarm1 || alarm2)
            {
                if (prealarm)
                {
                    await segment.SetState(bus, _localizer, "PREALARM", token);
                }
                if (alarm1)
                {
                    await segment.SetState(bus, _localizer, "ALARM1", token);
                }
                if (alarm2)
                {
                    await segment.SetState(bus, _localizer, "ALARM2", token);
                }
            }
            else
            {
                await segment.SetState(bus, _localizer, "NORMAL", token);
            }

            await _repository.UpdateCachedSettings(segment.InternalType, segment.Uid, x =>
            {
                x.Prealarm = prealarm;
                x.Alarm1 = alarm1;
                x.Alarm2 = alarm2;
            }, token);
        }
    }

    private async Task setLipInputStates(PeridectState state, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var manualReset = root.Settings.Get("manual_reset", true);

        foreach (var li in root.GetNodes().OfType<ILipInput>())
        {
            var i = li.Address - 1;

            // An address outside any of the three arrays is skipped and the input gets no state
            // this pass.
            if (i < 0 || i >= state.LcpInputsSabotage.Length ||
                i >= state.LcpInputsAlarm.Length || i >= state.LcpInputsMissing.Length)
            {
                continue;
            }

            var sabotage = state.LcpInputsSabotage[i];
            var alarm = state.LcpInputsAlarm[i];
            var missing = state.LcpInputsMissing[i];

            // Alarm1 caches the alarm flag and Alarm2 the sabotage flag. missing is never cached,
            // so DISCONNECTED clears as soon as the device stops reporting it.
            if (manualReset &&
                (await _repository.GetCachedSettings(li.InternalType, li.Uid, token) is AlarmableUnitSettings settings))
            {
                alarm |= settings.Alarm1;
                sabotage |= settings.Alarm2;
            }

            if (sabotage || alarm || missing)
            {
                if (sabotage)
                {
                    await li.SetState(bus, _localizer, "SABOTAGE", token);
                }
                if (alarm)
                {
                    await li.SetState(bus, _localizer, "ALARM", token);
                }
                if (missing)
                {
                    await li.SetState(bus, _localizer, "DISCONNECTED", token);
                }
            }
            else
            {
                await li.SetState(bus, _localizer, "NORMAL", token);
            }

            // Prealarm is always stored as false for LIP inputs.
            await _repository.UpdateCachedSettings(li.InternalType, li.Uid, x =>
            {
                x.Prealarm = false;
                x.Alarm1 = alarm;
                x.Alarm2 = sabotage;
            }, token);
        }
    }

    private async Task setOutputStates(PeridectState state, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // Outputs only mirror the device: there is no disarm check and no caching.
        foreach (var output in root.GetNodes().OfType<Output>())
        {
            var i = output.Address - 1;
            if (i < 0 || i >= state.Outputs.Length)
            {
                continue;
            }
            await output.SetState(bus, _localizer,
                state.Outputs[i] ? "ON" : "OFF", token);
        }
    }

    private async Task setInputStates(PeridectState state, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var manualReset = root.Settings.Get("manual_reset", true);

        foreach (var input in root.GetNodes().OfType<Input>())
        {
            // A disarmed input reports NORMAL before the address check, so even an out-of-range
            // input gets a state.
            if (input.IsActiveStates("DISARM"))
            {
                await input.SetState(bus, _localizer, "NORMAL", token);
                continue;
            }

            var i = input.Address - 1;
            if (i < 0 || i >= state.InputsSabotage.Length || i >= state.InputsAlarm.Length)
            {
                continue;
            }

            var sabotage = state.InputsSabotage[i];
            var alarm = state.InputsAlarm[i];

            if (manualReset &&
                (await _repository.GetCachedSettings(input.InternalType, input.Uid, token) is AlarmableUnitSettings settings))
            {
                alarm |= settings.Alarm1;
                sabotage |= settings.Alarm2;
            }

            // ALARM is set before SABOTAGE, the reverse of the LIP input order.
            if (alarm || sabotage)
            {
                if (alarm)
                {
                    await input.SetState(bus, _localizer, "ALARM", token);
                }
                if (sabotage)
                {
                    await input.SetState(bus, _localizer, "SABOTAGE", token);
                }
            }
            else
            {
                await input.SetState(bus, _localizer, "NORMAL", token);
            }

            // Uses the same cache layout as LIP inputs: alarm in Alarm1, sabotage in Alarm2.
            await _repository.UpdateCachedSettings(input.InternalType, input.Uid, x =>
            {
                x.Prealarm = false;
                x.Alarm1 = alarm;
                x.Alarm2 = sabotage;
            }, token);
        }
    }

    /// <summary>
    /// Releases nothing; none of the injected services is disposed here.
    /// </summary>
    public void Dispose() {}
}
