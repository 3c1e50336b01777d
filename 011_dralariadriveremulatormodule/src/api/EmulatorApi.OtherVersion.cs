/*
 * Exposes emulator and device operations as async methods, each handing its request to the
 * forwarder field's forwardAction with a category string, the target address, a command string,
 * the caller's cancellation token, a count, and then exactly that many string arguments (0 with
 * none, 3 for userId, card and name). Nullable integers go through ?.ToString(), so an absent
 * value is forwarded as a null argument while the count stays 1. InjectEvent and ReplayEvents turn
 * a body-bound VirtualEvent into one string via ApiUtil.BuildEventSerial and return a bare Task,
 * discarding any forwarded result.
 */
using dralaria.driver.emulator.module.api.models;
using dralaria.primitives;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System.Threading;

namespace dralaria.driver.emulator.module.api
{
    internal partial class EmulatorApi : IDisposable
    {
        #region "Core Forwarding Methods"

        // Authentication - Check Realtime On
        public async Task<ApiResult> AuthCheckRealtimeOn(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("AUTH", address, "CHECKREALTIMEON", token, 0);

        // Authentication - Start Realtime
        public async Task<ApiResult> AuthStartRealtime(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("AUTH", address, "STARTREALTIME", token, 0);

        // Authentication - Stop Realtime
        public async Task<ApiResult> AuthStopRealtime(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("AUTH", address, "STOPREALTIME", token, 0);

        // Authentication - Start Card Registration
        public async Task<ApiResult> AuthStartCardRegistration(
            int address,
            [FromQuery] string userId,
            [FromQuery] string card,
            [FromQuery] string name,
            CancellationToken token)
            => await forwarder.forwardAction("AUTH", address, "STARTCARDREGISTRATION", token, 3, userId, card, name);

        // Authentication - Stop Card Registration
        public async Task<ApiResult> AuthStopCardRegistration(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("AUTH", address, "STOPCARDREGISTRATION", token, 0);

        // Authentication - Delete User
        public async Task<ApiResult> AuthDeleteUser(
            int address,
            [FromQuery] string personUid,
            CancellationToken token)
            => await forwarder.forwardAction("AUTH", address, "USER_DELETE", token, 1, personUid);

        // BlackBox - GetRecordCount
        public async Task<ApiResult> BlackBoxGetRecordCount(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("BLACKBOX", address, "GETRECORDCOUNT", token, 0);

        // BlackBox - GetLastRecord
        public async Task<ApiResult> BlackBoxGetLastRecord(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("BLACKBOX", address, "GETLASTRECORD", token, 0);

        // BlackBox - PluckRecord
        public async Task<ApiResult> BlackBoxPluckRecord(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("BLACKBOX", address, "PLUCKRECORD", token, 0);

        // BlackBox - GetRecord
        public async Task<ApiResult> BlackBoxGetRecord(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("BLACKBOX", address, "GETRECORD", token, 0);

        // Debug - Init
        public async Task<ApiResult> DebugInit(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("DEBUG", address, "INIT", token, 0);

        // Debug - Get Dump
        public async Task<ApiResult> DebugGetDump(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("DEBUG", address, "DUMP", token, 0);

        // Debug - Get Event Priority
        public async Task<ApiResult> DebugGetEventPriority(
            int address,
            int? priority,
            CancellationToken token)
            => await forwarder.forwardAction("DEBUG", address, "GETEVENTPRIORITY", token, 1, priority?.ToString());

        // Debug - Inject Event
        public async Task InjectEvent(
            int address,
            [FromBody] VirtualEvent @event,
            CancellationToken token)
            => await forwarder.forwardAction("EVENT", address, "INJECT", token, 1, ApiUtil.BuildEventSerial(@event));

        // Emulator & Devices - Reset
        public async Task<ApiResult> Reset(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("RESET", address, "", token, 0);

        // Emulator & Devices - Ping
        public async Task<ApiResult> Ping(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("PING", address, "", token, 0);

        // Emulator & Devices - Fence Status
        public async Task<ApiResult> FenceStatus(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("SYSTEM", address, "INFO", token, 0);

        // Emulator & Devices - Get Screen
        public async Task<ApiResult> GetScreen(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("SCREEN", address, "GET", token, 0);

        // Finger - Hold Finger
        public async Task<ApiResult> FingerHoldFinger(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("FINGER", address, "HOLD", token, 0);

        // Finger - Release Finger
        public async Task<ApiResult> FingerReleaseFinger(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("FINGER", address, "RELEASE", token, 0);

        // DiagnosticsApi - GetFenceLogs
        public async Task<ApiResult> GetFenceLogs(
            int address,
            CancellationToken token)
        {
            // GetFenceLogs uses a block body but behaves like its expression-bodied neighbours: it
            // forwards category LOG with command GETFENCE and a zero count, awaits the forwarder
            // and returns its ApiResult unchanged. Because the call is awaited here, an exception
            // or cancellation raised by the forwarder is rethrown to this method's caller instead
            // of being caught or turned into a result. A maintainer adding arguments must raise
            // the count to match the number of strings appended after it, as the other methods in
            // this class do.
            return await forwarder.forwardAction("LOG", address, "GETFENCE", token, 0);
        }

        // DiagnosticsApi - QueryMediaProcessorState
        public async Task<ApiResult> QueryMediaProcessorState(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("MEDIA", address, "STATE", token, 0);

        // DiagnosticsApi - ResetMediaProcessor
        public async Task<ApiResult> ResetMediaProcessor(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("MEDIA", address, "RESET", token, 0);

        // Offline - Synchronize Offline Buffer
        public async Task<ApiResult> SyncOfflineBuffer(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("OFFLINE", address, "SYNC", token, 0);

        // Events - Subscribe
        public async Task<ApiResult> Subscribe(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("SUBSCRIBE", address, "SUBSCRIBE", token, 0);

        // Events - Unsubscribe
        public async Task<ApiResult> Unsubscribe(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("SUBSCRIBE", address, "UNSUBSCRIBE", token, 0);

        // Events - Set Event Max Age
        public async Task<ApiResult> SetEventMaxAge(
            int address,
            int? maxAge,
            CancellationToken token)
            => await forwarder.forwardAction("SUBSCRIBE", address, "SETMAXAGE", token, 1, maxAge?.ToString());

        // Events - ReplayEvents
        public async Task ReplayEvents(
            int address,
            [FromBody] VirtualEvent @event,
            CancellationToken token)
            => await forwarder.forwardAction("EVENTS", address, "REPLAY", token, 1, ApiUtil.BuildEventSerial(@event));

        // Events - QueryEvents
        public Task<ApiResult> QueryEvents(
          [FromBody] CustomEventRequest req,
          CancellationToken token)
            => Task.FromResult<ApiResult>(default);


        // Restapimap - Status
        public async Task<ApiResult> ExternalConnectStatus(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("EXTERNAL", address, "STATUS", token, 0);

        // Restapimap - Connect
        public async Task<ApiResult> ExternalConnectConnect(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("EXTERNAL", address, "CONNECT", token, 0);

        // Restapimap - Disconnect
        public async Task<ApiResult> ExternalConnectDisconnect(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("EXTERNAL", address, "DISCONNECT", token, 0);

        // Sub - Get Buzzer
        public async Task<ApiResult> GetBuzzer(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("BUZZER", address, "GET", token, 0);

        // Sub - Get Firmware
        public async Task<ApiResult> GetFirmware(
            int address,
            CancellationToken token)
            => await forwarder.forwardAction("FIRMWARE", address, "GET", token, 0);
        #endregion

    }
}
