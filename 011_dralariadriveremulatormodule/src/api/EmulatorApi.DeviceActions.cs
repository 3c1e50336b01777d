/*
 * Maps each zone, panel, detector and loop operation onto one of two calls on the owning
 * EmulatorApi. State-changing requests go to forwardAction with a fixed action word and device
 * type, while event methods go to GenerateEvent. No state is kept beyond the api reference
 * captured by the primary constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.emulator.module.api.models;

namespace dralaria.driver.emulator.module.api;

internal partial class EmulatorApi : IDisposable
{
    private sealed partial class DeviceActions(EmulatorApi api)
    {
        /// <summary>
        /// A null priority is sent as 0. ZoneAlarm, below, passes no priority at all.
        /// </summary>
        public async Task<ApiResult> ZoneHandle (int address, CancellationToken token, int? priority = null) =>
            await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_ZONE", token, priority ?? 0);

        public async Task<ApiResult> ZoneAlarm (int address, CancellationToken token) =>
            await api.forwardAction("ALARM", address, "EMULATOR_ZONE", token);

        /// <summary>
        /// Only the event's Description and DateTime are sent. The Task carries no ApiResult, so
        /// callers get no result object back.
        /// </summary>
        public async Task ZoneTriggerEvent (int address, VirtualEvent @event, CancellationToken token) =>
            await api.GenerateEvent(address, "EMULATOR_ZONE", @event.Description, @event.DateTime, token);

        /// <summary>
        /// PanelArm and PanelDisarm are the only methods that target EMULATOR_PAD. The other panel
        /// methods address EMULATOR_ZONE_DETECTOR.
        /// </summary>
        public async Task<ApiResult> PanelArm (int address, CancellationToken token) =>
            await api.forwardAction("ARM", address, "EMULATOR_PAD", token);

        public async Task<ApiResult> PanelDisarm (int address, CancellationToken token) =>
            await api.forwardAction("DISARM", address, "EMULATOR_PAD", token);

        /// <summary>
        /// Priority defaults to 0 as in ZoneHandle, but this targets the detector type instead of
        /// the zone.
        /// </summary>
        public async Task<ApiResult> PanelHandle (int address, CancellationToken token, int? priority = null) =>
            await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_ZONE_DETECTOR", token, priority ?? 0);

        public async Task<ApiResult> PanelAlarm (int address, CancellationToken token) =>
            await api.forwardAction("ALARM", address, "EMULATOR_ZONE_DETECTOR", token);

        public async Task<ApiResult> PanelArmDetector (int address, CancellationToken token) =>
            await api.forwardAction("ARM", address, "EMULATOR_ZONE_DETECTOR", token);

        public async Task<ApiResult> PanelDisarmDetector (int address, CancellationToken token) =>
            await api.forwardAction("DISARM", address, "EMULATOR_ZONE_DETECTOR", token);

        public async Task PanelTriggerEvent (int address, VirtualEvent @event, CancellationToken token) =>
            await api.GenerateEvent(address, "EMULATOR_ZONE_DETECTOR", @event.Description, @event.DateTime, token);

        public async Task<ApiResult> LoopArm (int address, CancellationToken token) =>
            await api.forwardAction("ARM", address, "EMULATOR_LOOP", token);

        public async Task<ApiResult> LoopDisarm (int address, CancellationToken token) =>
            await api.forwardAction("DISARM", address, "EMULATOR_LOOP", token);

        /// <summary>
        /// Loops also accept ON and OFF, which no other device type here sends.
        /// </summary>
        public async Task<ApiResult> LoopOn (int address, CancellationToken token) =>
            await api.forwardAction("ON", address, "EMULATOR_LOOP", token);

        public async Task<ApiResult> LoopOff (int address, CancellationToken token) =>
            await api.forwardAction("OFF", address, "EMULATOR_LOOP", token);
    }
}
