using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using dralaria.brivirio.module.services;
using dralaria.driver.norrinix.module;
using dralaria.driver.norrinix.module.model;
using dralaria.primitives.consts;
using DRAREREX.Misc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RunModule.BitUtils;
using RunModule.Connection;
using RunModule.DeviceProtocol;
using RunModule.norrinix_run.Properties;
using SharpUtils;

namespace RunModule
{
    /// <summary>
    /// Numbers of the device variables an access point asks for.
    /// </summary>
    static class DeviceVarValue
    {
        internal const int AP_INPUTS = 13;
        internal const int AP_OUTPUTS = 14;
    }

    /// <summary>
    /// Root of the tree: the link to the access-control server (ip and server_port), its login, its
    /// database worker and the access points it reports. Packets the server sends unasked go to
    /// the access point they name.
    /// </summary>
    class SphinxServer : SphinxTreeBase
    {
        private readonly IDbContextFactory<SphinxContext> _ctx;
        private readonly Transport _transport;
        private readonly DbWorker _db;
        private readonly ConcurrentDictionary<int, SphinxAp> _aps = new();

        /// <summary>
        /// Completed once the link is up and logged in, faulted with the reason while it is down.
        /// </summary>
        private TaskCompletionSource _link = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public override UnitType Type => UnitType.Root;

        internal string Address => DrarerexParams.GetParam(Params.IP);

        internal bool IncludeDay => DrarerexParams.GetParamAsBool(Params.INCLUDE_DAY);

        internal IEnumerable<SphinxAp> AccessPoints => _aps.Values;

        public SphinxServer(string id, CreateChildDelegate creator, IDbContextFactory<SphinxContext> ctx, IStringLocalizer localizer, ILogger logger)
            : base(id, creator, logger ?? NullLogger.Instance)
        {
            _ctx = ctx;
            _transport = new Transport(Log);
            _transport.OnChangeConnectState += onChangeConnectState;
            _transport.OnDataReceived += onDataReceived;
            _db = new DbWorker(this, SprParser.Get(), Log);
        }

        internal void RegisterAp(int apId, SphinxAp ap) => _aps[apId] = ap;

        internal void UnregisterAp(int apId, SphinxAp ap) => _aps.TryRemove(new KeyValuePair<int, SphinxAp>(apId, ap));

        internal Task SendAsync(ISerializable<IEnumerable<byte>> packet) => _transport.SendAsync(packet);

        internal Task SendAnswerOpReq(PktOpReply reply) => _transport.SendAsync(reply);

        /// <summary>
        /// Asks the database version, then logs in with it; the transport is authorized and the
        /// database worker gets the login data. A refused login throws its reason.
        /// </summary>
        internal async Task<(LoginData LoginData, int DbVer)> HandshakeAsync(Transport transport, CancellationToken token)
        {
            transport ??= _transport;
            var hello = await transport.RequestAsync(new PktHello(PktHello.REQ_DBVER)).WaitAsync(token);
            var dbVer = hello.UserData.ToInt(ProtocolUtils.SIZE_INT);
            var password = DrarerexParams.GetParam(Params.PASSW);
            var reply = await transport.RequestAsync(new PktLogin(DrarerexParams.GetParam(Params.LOGIN), password, dbVer, PktLogin.VER3_INTERFACE)).WaitAsync(token);
            var loginData = PktLogin.Parse(reply, password, PktLogin.VER3_INTERFACE);
            if (!loginData.IsValid)
                throw new Exception(loginData.Result);
            transport.SetAuthorized();
            _db.LoginData = loginData;
            return (loginData, dbVer);
        }

        /// <summary>
        /// Waits for the link, reads the server's access points and gives a create message for each
        /// one the tree does not hold yet; once the caller has created them, their events are
        /// subscribed to.
        /// </summary>
        internal async IAsyncEnumerable<Msg> SyncDevicesAsync([EnumeratorCancellation] CancellationToken token)
        {
            await _link.Task.WaitAsync(token);
            var created = false;
            foreach (var ap in await _db.ReadDevicesAsync(_transport, token))
            {
                if (_aps.ContainsKey(ap.DataBaseID))
                    continue;
                created = true;
                yield return CoreMessageHelper.GetCreateObjectMessage(Objects.AP, CoreId, new Dictionary<string, object>
                {
                    [Params.AP_ID] = ap.DataBaseID,
                    ["name"] = ap.Name,
                    [Params.AP_TYPE] = ap.Param
                });
            }
            if (created)
                await subscribeAsync();
        }

        /// <summary>
        /// Asks for the events logged after the last one this device received, then for each new one.
        /// </summary>
        private Task subscribeAsync() =>
            _transport.SendAsync(new PktSubscribe2(getLastEventId(), (WorkMode)DrarerexParams.GetParamAsInt32(Params.WORK_MODE)));

        protected override void onInit(Msg message)
        {
            base.onInit(message);
            _transport.Restart(Address, DrarerexParams.GetParamAsInt32(Params.SERVER_PORT));
        }

        protected override void onSetParams(Msg oldParams)
        {
            if (oldParams.GetParam(Params.IP) != Address ||
                oldParams.GetParam(Params.SERVER_PORT) != DrarerexParams.GetParam(Params.SERVER_PORT) ||
                oldParams.GetParam(Params.LOGIN) != DrarerexParams.GetParam(Params.LOGIN) ||
                oldParams.GetParam(Params.PASSW) != DrarerexParams.GetParam(Params.PASSW))
            {
                _transport.Stop();
                _transport.Restart(Address, DrarerexParams.GetParamAsInt32(Params.SERVER_PORT));
            }
        }

        public override void Release()
        {
            _transport.Stop();
        }

        protected override void onMessage(Msg message)
        {
            switch (message.Action)
            {
                case Reacts.WRITE_SPR:
                    _ = writeSprAsync();
                    break;
                case Reacts.CHECK_AUTO_EXIST:
                    _ = checkAutoAsync(message.GetParam(Params.LIC_PLATE));
                    break;
            }
        }

        /// <summary>
        /// Clears the controller's database and writes the access modes and the people of the
        /// directory again.
        /// </summary>
        private async Task writeSprAsync()
        {
            try
            {
                Mode.InitTimeZoneCollections(SprParser.Get(), _db);
                await _db.ClearAsync(_transport);
                await _db.WriteAsync(_transport, _db.CardType, IncludeDay);
                SendSystemMessage(Resources.DBRulesWritten);
            }
            catch (Exception e)
            {
                Log.LogError(Consts.LOG_ID, e, "sphinxdbg: write: {0}", e.Message);
                SendSystemMessage(Resources.DBErrorWrite);
            }
        }

        /// <summary>
        /// Looks a licence plate up in the server's database: by the custom field named in
        /// lic_plate_parm_name, or else by the person's name.
        /// </summary>
        private async Task checkAutoAsync(string plate)
        {
            try
            {
                var paramName = DrarerexParams.GetParam(Params.LIC_PLATE_PARM_NAME);
                var employee = string.IsNullOrEmpty(paramName)
                    ? await _db.FindEmployeeByName(plate, CancellationToken.None)
                    : await _db.FindEmployeeBySideParam(paramName, plate, CancellationToken.None);
                SendMessage(employee == null ? Events.AUTO_NOT_EXIST : Events.AUTO_EXISTS, employee?.Name ?? plate);
            }
            catch (Exception e)
            {
                Log.LogError(Consts.LOG_ID, e, "sphinxdbg: check auto: {0}", e.Message);
                SendMessage(Events.CHECK_AUTO_ERROR, e.Message);
            }
        }

        private void onChangeConnectState(object sender, TransportStateArgs e)
        {
            if (e.State == TransportState.Connected)
            {
                if (_link.Task.IsCompleted)
                    _link = new(TaskCreationOptions.RunContinuationsAsynchronously);
                // The reader starts once this handler returns, so the handshake runs beside it.
                _ = onConnectedAsync(_link);
                return;
            }

            if (_link.Task.IsCompletedSuccessfully)
                _link = new(TaskCreationOptions.RunContinuationsAsynchronously);
            _link.TrySetException(new Exception(e.Description));
            foreach (var ap in _aps.Values)
                ap.OnServerLost();
            compareAndSendNewStates(States.LOST);
            SendMessage(Events.LINK_LOST, e.Description);
        }

        private async Task onConnectedAsync(TaskCompletionSource link)
        {
            try
            {
                var (loginData, _) = await HandshakeAsync(null, CancellationToken.None);
                SendSystemMessage(loginData.Result);
                if (!await DbWorker.CheckLoginDataAsync(Address, loginData, CancellationToken.None))
                    SendSystemMessage(Resources.SrvFailDb);
                // Without access points the events would find no unit: the download subscribes.
                if (!_aps.IsEmpty)
                    await subscribeAsync();
                await _transport.SendAsync(new PktAllStateRequest());
                compareAndSendNewStates(States.NORMAL);
                SendMessage(Events.LINK_SET);
                link.TrySetResult();
            }
            catch (Exception e)
            {
                Log.LogError(Consts.LOG_ID, e, "sphinxdbg: handshake: {0}", e.Message);
                link.TrySetException(e);
                SendSystemMessage(e.Message);
            }
        }

        private void onDataReceived(object sender, PacketReceivedArgs e)
        {
            var packet = e.Packet;
            SphinxAp ap;
            switch (packet.Command)
            {
                case Consts.DEVICE_STATE_GROUP:
                    foreach (var state in SphinxUtils.ParseDevStates(packet))
                        if (_aps.TryGetValue(state.Key, out ap))
                            ap.OnStateEvent(state.Value);
                    break;
                case Consts.DEVICE_QUALITY_UPDATE_GROUP:
                    foreach (var quality in SphinxUtils.ParseDevQualities(packet))
                        if (_aps.TryGetValue(quality.Key, out ap))
                            ap.OnQualityEvent(quality.Value);
                    break;
                case Consts.GET_VAR_GROUP_REPLY:
                    if (_aps.TryGetValue(SphinxUtils.GetInt32(packet, 0), out ap))
                        ap.OnDeviceVariables(packet);
                    break;
                case Consts.DEV_EVENT_3:
                case Consts.DEV_EVENT_3A:
                    onServerEvent(packet);
                    break;
                case Consts.LOG_STREAM_NOTI:
                    // A logged event: its number, then the event itself.
                    onServerEvent(new SphinxPacket(packet.Command, packet.PackType, packet.TransactionId, packet.GetInternalData(ProtocolUtils.SIZE_INT)));
                    saveLastEventId(SphinxUtils.GetInt32(packet, 0));
                    break;
                case Consts.POLICY_REQUEST:
                    if (_aps.TryGetValue(SphinxUtils.GetInt32(packet, ProtocolUtils.SIZE_INT), out ap))
                        ap.OnAccessRequest(packet, _transport);
                    break;
            }
        }

        private void onServerEvent(SphinxPacket packet)
        {
            var ev = DevEventBase.Parse(_db, packet);
            if (_aps.TryGetValue(ev.ApId, out var ap))
                ap.OnServerEvent(ev);
        }

        /// <summary>
        /// Number of the last logged event this device received, -1 before the first.
        /// </summary>
        private int getLastEventId()
        {
            using var ctx = _ctx.CreateDbContext();
            return ctx.NorrinixDevices.Find(Uid)?.LastEventId ?? -1;
        }

        private void saveLastEventId(int eventId)
        {
            lock (_ctx)
            {
                using var ctx = _ctx.CreateDbContext();
                var device = ctx.NorrinixDevices.Find(Uid);
                if (device == null)
                    ctx.NorrinixDevices.Add(new SphinxDevice { Id = Uid, LastEventId = eventId });
                else if (eventId > device.LastEventId)
                    device.LastEventId = eventId;
                ctx.SaveChanges();
            }
        }
    }
}
