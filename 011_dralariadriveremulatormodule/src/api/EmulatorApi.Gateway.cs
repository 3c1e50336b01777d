/*
 * Nested inside EmulatorApi, Gateway turns named device operations into calls on the owning
 * instance's GetTree, Verify, Pass, forwardAction and GenerateEvent, adding a fixed action string
 * and device-type string to each. Reader operations use "EMULATOR_TERN_READER", single zones use
 * "EMULATOR_ZONE" and groups use "EMULATOR_ZONE_GROUP". Gateway holds no state of its own beyond
 * the captured api.
 */
using dralaria.driver.emulator.module.api.models;
using ApiResult = dralaria.driver.emulator.module.api.models.ApiResult;

namespace dralaria.driver.emulator.module.api;

/// <summary>
/// The Emulator API layer.
/// </summary>
internal partial class EmulatorApi : IDisposable
{
    private sealed partial class Gateway(EmulatorApi api)
    {
        public async Task<VirtualUnit> GetTree(CancellationToken token) =>
            await api.GetTree(token);


        public async Task<ApiResult> Verify(int address, string personUid, CancellationToken token) =>
            await api.Verify(address, personUid, token);

        /// <summary>
        /// AddUser goes through api.Pass, not forwardAction, always with the reader type and a
        /// trailing 0.
        /// </summary>
        public async Task<ApiResult> AddUser(
            int address, string userId, string card, string name, CancellationToken token) =>
            await api.Pass(address, "EMULATOR_TERN_READER", userId, card, name, token, 0);


        /// <summary>
        /// Close, Block, Unblock and HandleReaderAlarm differ only in the action string and all
        /// target the reader type.
        /// </summary>
        public async Task<ApiResult> Close(int address, CancellationToken token) =>
            await api.forwardAction("CLOSE", address, "EMULATOR_TERN_READER", token, 0);

        public async Task<ApiResult> Block(int address, CancellationToken token) =>
            await api.forwardAction("BLOCK", address, "EMULATOR_TERN_READER", token, 0);

        public async Task<ApiResult> Unblock(int address, CancellationToken token) =>
            await api.forwardAction("UNBLOCK", address, "EMULATOR_TERN_READER", token, 0);

        public async Task<ApiResult> HandleReaderAlarm(int address, CancellationToken token) =>
            await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_TERN_READER", token, 0);


        /// <summary>
        /// Arm and Disarm share action names with ArmGroup and DisarmGroup, so only the type string
        /// tells a single zone from a group.
        /// </summary>
        public async Task<ApiResult> Arm(int address, CancellationToken token) =>
            await api.forwardAction("ARM", address, "EMULATOR_ZONE", token, 0);

        public async Task<ApiResult> Disarm(int address, CancellationToken token) =>
            await api.forwardAction("DISARM", address, "EMULATOR_ZONE", token, 0);

        /// <summary>
        /// Only the event's Description and DateTime reach GenerateEvent, and no ApiResult comes
        /// back.
        /// </summary>
        public async Task HandleAlarm(int address, VirtualEvent @event, CancellationToken token) =>
            await api.GenerateEvent(address, "EMULATOR_ZONE_GROUP", @event.Description, @event.DateTime, token);


        public async Task<ApiResult> ArmGroup(int address, CancellationToken token) =>
            await api.forwardAction("ARM", address, "EMULATOR_ZONE_GROUP", token, 0);

        public async Task<ApiResult> DisarmGroup(int address, CancellationToken token) =>
            await api.forwardAction("DISARM", address, "EMULATOR_ZONE_GROUP", token, 0);

        public async Task<ApiResult> Alarm(int address, CancellationToken token) =>
            await api.forwardAction("ALARM", address, "EMULATOR_ZONE_GROUP", token, 0);

        /// <summary>
        /// A null priority becomes 0, the value the other forwards always send: HandleAlarm(5,
        /// token) sends 0, while HandleAlarm(5, token, 3) sends 3.
        /// </summary>
        public async Task<ApiResult> HandleAlarm(int address, CancellationToken token, int? priority = null) =>
            await api.forwardAction("HANDLE_ALARM", address, "EMULATOR_ZONE_GROUP", token, priority ?? default);
    }
}
