/*
 * Maps emulator route operations for fence, radar, reader and tern-reader devices onto the
 * enclosing EmulatorApi. Each handler fixes an action name and a device type string. It hands
 * them, with the address and cancellation token, to forwardAction, Pass or GenerateEvent on the
 * api instance captured by the primary constructor. The handlers keep no state of their own and
 * add no checks before forwarding.
 */
using dralaria.driver.emulator.module.api.models;

namespace dralaria.driver.emulator.module.api;
internal partial class EmulatorApi : IDisposable {
    private sealed partial class RouteHandlers(EmulatorApi api) {
        /// <summary>
        /// A null priority becomes 0 through GetValueOrDefault, the same value the non-alarm
        /// handlers pass; for example, priority 3 is forwarded as 3 and null as 0.
        /// </summary>
        internal async Task<ApiResult> HandleFenceAlarmAsync(int address, CancellationToken token, int? priority) {
            return await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_FENCE", token, priority.GetValueOrDefault());
        }

        /// <summary>
        /// Unpacks the VirtualEvent into its description and timestamp; unlike the action handlers,
        /// it returns no ApiResult.
        /// </summary>
        internal async Task GenerateFenceEventAsync(int address, VirtualEvent @event, CancellationToken token) {
            await api.GenerateEvent(address, "EMULATOR_FENCE", @event.Description, @event.DateTime, token);
        }

        /// <summary>
        /// The radar arm, disarm and alarm actions pass a fixed priority of 0.
        /// </summary>
        internal async Task<ApiResult> ArmRadarAsync(int address, CancellationToken token) {
            return await api.forwardAction("ARM", address, "EMULATOR_RADAR", token, 0);
        }

        internal async Task<ApiResult> DisarmRadarAsync(int address, CancellationToken token) {
            return await api.forwardAction("DISARM", address, "EMULATOR_RADAR", token, 0);
        }

        internal async Task<ApiResult> AlarmRadarAsync(int address, CancellationToken token) {
            return await api.forwardAction("ALARM", address, "EMULATOR_RADAR", token, 0);
        }

        internal async Task<ApiResult> HandleRadarAlarmAsync(int address, CancellationToken token, int? priority) {
            return await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_RADAR", token, priority.GetValueOrDefault());
        }

        internal async Task GenerateRadarEventAsync(int address, VirtualEvent @event, CancellationToken token) {
            await api.GenerateEvent(address, "EMULATOR_RADAR", @event.Description, @event.DateTime, token);
        }

        internal async Task<ApiResult> OpenReaderAsync(int address, CancellationToken token) {
            return await api.forwardAction("OPEN", address, "EMULATOR_READER", token, 0);
        }

        internal async Task<ApiResult> CloseReaderAsync(int address, CancellationToken token) {
            return await api.forwardAction("CLOSE", address, "EMULATOR_READER", token, 0);
        }

        internal async Task<ApiResult> BlockReaderAsync(int address, CancellationToken token) {
            return await api.forwardAction("BLOCK", address, "EMULATOR_READER", token, 0);
        }

        internal async Task<ApiResult> UnblockReaderAsync(int address, CancellationToken token) {
            return await api.forwardAction("UNBLOCK", address, "EMULATOR_READER", token, 0);
        }

        /// <summary>
        /// Reader alarm handling takes no priority argument and forwards 0, unlike the fence and
        /// radar alarm handlers.
        /// </summary>
        internal async Task<ApiResult> HandleReaderAlarmAsync(int address, CancellationToken token) {
            return await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_READER", token, 0);
        }

        /// <summary>
        /// Forwards the user id, card and name to api.Pass with priority 0.
        /// </summary>
        internal async Task<ApiResult> PassReaderAsync(int address, string userId, string card, string name, CancellationToken token) {
            return await api.Pass(address, "EMULATOR_READER", userId, card, name, token, 0);
        }

        /// <summary>
        /// Uses the same OPEN action as OpenReaderAsync and differs only in the
        /// EMULATOR_TERN_READER device type.
        /// </summary>
        internal async Task<ApiResult> OpenTernReaderAsync(int address, CancellationToken token) {
            return await api.forwardAction("OPEN", address, "EMULATOR_TERN_READER", token, 0);
        }
    }
}
