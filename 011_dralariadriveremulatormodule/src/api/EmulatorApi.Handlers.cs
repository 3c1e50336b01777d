/*
 * Routes each emulator operation to one of three calls on the enclosing EmulatorApi. Commands go
 * to forwardAction with an action name, the address and a device-kind tag (EMULATOR_LOOP,
 * EMULATOR_INPUT, EMULATOR_OUTPUT or EMULATOR_PAD). Event generators unpack a VirtualEvent into
 * GenerateEvent, and custom requests go to GenerateCustomEvent. The handlers keep no state beyond
 * the captured api instance.
 */
using System.Net.Http.Json;
using dralaria.driver.emulator.module.api.models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.emulator.module.api;

internal partial class EmulatorApi : IDisposable
{
    private sealed partial class Handlers(EmulatorApi api)
    {
        /// <summary>
        /// The same "ALARM" action name is used for loops, inputs and pads, so only the device-kind
        /// tag tells forwardAction which emulated device is meant.
        /// </summary>
        public async Task<ApiResult> AlarmLoopAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("ALARM", address, "EMULATOR_LOOP", token)!;
        }

        public async Task<ApiResult> HandleAlarmLoopAsync(int address, CancellationToken token, int? priority = null)
        {
            // A missing priority is sent as 0, so omitting it and passing 0 forward the same
            // request; the input and pad HANDLE_ALARM handlers follow the same rule.
            return await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_LOOP", token, priority ?? 0)!;
        }

        public async Task GenerateAlarmLoopAsync(int address, VirtualEvent @event, CancellationToken token)
        {
            // Only the event's Description and DateTime are passed on; the address comes from the
            // caller and the loop tag is fixed by this handler.
            await api.GenerateEvent(address, "EMULATOR_LOOP", @event.Description, @event.DateTime, token);
        }

        public async Task<ApiResult> ArmAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("ARM", address, "EMULATOR_INPUT", token)!;
        }

        public async Task<ApiResult> DisarmAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("DISARM", address, "EMULATOR_INPUT", token)!;
        }

        public async Task<ApiResult> AlarmAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("ALARM", address, "EMULATOR_INPUT", token)!;
        }

        public async Task<ApiResult> HandleAlarmAsync(int address, CancellationToken token, int? priority = null)
        {
            return await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_INPUT", token, priority ?? 0)!;
        }

        public async Task GenerateAlarmAsync(int address, VirtualEvent @event, CancellationToken token)
        {
            await api.GenerateEvent(address, "EMULATOR_INPUT", @event.Description, @event.DateTime, token);
        }

        /// <summary>
        /// Outputs take ON and OFF instead of alarm actions, and GenerateOnAsync below uses the
        /// same EMULATOR_OUTPUT tag.
        /// </summary>
        public async Task<ApiResult> OnAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("ON", address, "EMULATOR_OUTPUT", token)!;
        }

        public async Task<ApiResult> OffAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("OFF", address, "EMULATOR_OUTPUT", token)!;
        }

        public async Task GenerateOnAsync(int address, VirtualEvent @event, CancellationToken token)
        {
            await api.GenerateEvent(address, "EMULATOR_OUTPUT", @event.Description, @event.DateTime, token);
        }

        public async Task<ApiResult> AlarmPadAsync(int address, CancellationToken token)
        {
            return await api.forwardAction("ALARM", address, "EMULATOR_PAD", token)!;
        }

        public async Task<ApiResult> HandleAlarmPadAsync(int address, CancellationToken token, int? priority = null)
        {
            return await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_PAD", token, priority ?? 0)!;
        }

        public async Task GenerateAlarmPadAsync(int address, VirtualEvent @event, CancellationToken token)
        {
            await api.GenerateEvent(address, "EMULATOR_PAD", @event.Description, @event.DateTime, token);
        }

        /// <summary>
        /// Unlike the per-kind generators, this passes the whole request through unchanged, so no
        /// address or device-kind tag is fixed here.
        /// </summary>
        public async Task<ApiResult> GenerateCustomAsync(CustomEventRequest req, CancellationToken token)
        {
            return await api.GenerateCustomEvent(req, token);
        }
    }
}
