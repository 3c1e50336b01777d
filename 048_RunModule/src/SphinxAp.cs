/*
 * Drives one Sphinx access point as a unit in the module's tree and translates between device
 * packets and core messages. Packets reach SphinxAp through the Server it registers with under its
 * ApId: link and mode changes, device variables, signal quality, controller events and card access
 * requests. Each of these updates the shared _currentStates set and publishes it. Core commands
 * travel the other way through onMessage, which sends control packets back through Server.
 * SphinxOutput children map device outputs to ON/OFF states and toggle ports using their parent's
 * ApId. SphinxRegistry keeps a last-event number in a temporary key-value repository.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using RunModule.Connection;
using RunModule.DeviceProtocol;
using dralaria.brivirio.module.services;
using System.Data.Common;
using MySql.Data.MySqlClient;
using AP = dralaria.brivirio.module.services.AccessPoint;
using dralaria.brivirio.module.services.extensions;
using RunModule.norrinix_run.Properties;
using SharpUtils;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.boilerplate.common.interfaces;
using dralaria.boilerplate.common.factories;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;


namespace RunModule
{
    /// <summary>
    /// The unit's composite state is built from _state (link and mode), _currentStates (alarm, held
    /// and power flags) and _waitMissEvents, and these are touched from device, server and
    /// core-message paths.
    /// </summary>
    class SphinxAp : SphinxTreeBase {
        /// <summary>
        /// An immutable snapshot of link and mode; OnStateEvent compares each new one with the
        /// stored _state to decide which link and mode messages to send.
        /// </summary>
        public class ApState {
            public enum ApMode { Normal, Locked, Unlocked }
            public ApMode Mode { get; private set; }
            public bool IsOnline { get; private set; }

            public ApState(bool isOnline, ApMode mode) {
                IsOnline = isOnline;
                Mode = mode;
            }
        }

        /// <summary>
        /// Set to true only by the USE_TABNUM_FIELD reaction and passed to every CreateMsg call in
        /// OnServerEvent.
        /// </summary>
        bool _useTabnum; //использовать ли в идшных событиях _cardNumber для табельника
        /// <summary>
        /// Null until the first quality event, so the first reading is only stored and never
        /// reported.
        /// </summary>
        byte? _quality; //сигнал GSM модуля

        /// <summary>
        /// Null before any state event and after OnServerLost; a null value makes the next
        /// OnStateEvent send a link message regardless of the online flag.
        /// </summary>
        ApState _state;
        /// <summary>
        /// True at construction and after every link loss; while true, server events are built with
        /// auto-pass disabled.
        /// </summary>
        bool _waitMissEvents;

        /// <summary>
        /// Read from the parameters on every access and truncated to 16 bits, so a changed AP_ID
        /// takes effect at once; onSetParams re-registers it with the server.
        /// </summary>
        public ushort ApId => (ushort)DrarerexParams.GetParamAsInt32(Params.AP_ID);
        public string IntellectId => DrarerexParams.SourceId;

        public override UnitType Type => UnitType.Lock;

        /// <summary>
        /// Starts offline in Normal mode, so the first online state event counts as a link change.
        /// </summary>
        public SphinxAp(Msg settings, ILogger logger)
            : base(settings, logger) {
            _state = new ApState(false, ApState.ApMode.Normal);
            _waitMissEvents = true;
        }

        public void OnOpRequest(SphinxPacket packet) { }

        /// <summary>
        /// Packs the two settings into bits: entry in bit 0 and exit shifted into bit 1, because
        /// &lt;&lt; binds tighter than |. For example, entry 1 and exit 1 give 1 | 2 = 3, and entry
        /// 0 and exit 1 give 2.
        /// </summary>
        AutoPass getAutoPass() {
            return (AutoPass)(DrarerexParams.GetParamAsInt32(Params.AP_AUTO_ACS_ENTRY) |
                DrarerexParams.GetParamAsInt32(Params.AP_AUTO_ACS_EXIT) << 1);
        }

        /// <summary>
        /// Смотрим, получает ли контроллер питание от АКБ
        /// Если да - контроллер находится в режиме ИБП
        /// </summary>
        /// <param name="isAccu">Задействован ли аккумулятор</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        void checkPower(bool isAccu) {
            // Computed before the set is changed, so a message is sent only when the battery flag
            // actually flips; repeated reports of the same power source stay silent.
            bool stateChanged = isAccu != _currentStates.Contains(States.POWER_ACCU);
            if (isAccu)
                _currentStates.Add(States.POWER_ACCU);
            else
                _currentStates.Remove(States.POWER_ACCU);

            // The set-state message carries the whole current set, not just the battery flag.
            if (stateChanged)
                SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, _currentStates.ToArray()));
        }

        /// <summary>
        /// Handles device-variable replies, which are requested by OnStateEvent (inputs) and
        /// OnQualityEvent (outputs); the variable id is read as a 32-bit value at offset 4 of the
        /// packet.
        /// </summary>
        public void OnDeviceVariables(SphinxPacket packet) {
            var values = SphinxUtils.ParseDeviceVariable(Log, packet);
            int value = SphinxUtils.GetInt32(packet, 4);

            switch (value) {
                case DeviceVarValue.AP_INPUTS:
                    // Entry 28 of the parsed inputs is taken as the battery flag and is the only
                    // input used here.
                    checkPower(values[28]);
                    break;
                // Every SphinxOutput child gets the same full map and picks out its own index, so
                // one reply updates all outputs together.
                case DeviceVarValue.AP_OUTPUTS:
                    //нам нгужно обработать все выходы стразу
                    FindAllChildren<SphinxOutput>(_ => true, false).ForEach(o => o.OnOutputStates(values));
                    break;
            }
        }

        /// <summary>
        /// A changed reading is reported as a percentage of 255 using integer division: 128 gives
        /// 12800 / 255 = 50, and 255 gives 100.
        /// </summary>
        public void OnQualityEvent(byte quality) {
            if (_quality != null && _quality != quality) {
                Msg msg = new Msg(CoreType, CoreId, Events.SYSTEM_MESSAGE);
                msg.SetParam("param0", string.Format(Resources.Quality, ((byte)(quality * 100 / 255)).ToString()));
                SendMessage(msg);
            }
            // While online, every quality event also polls the outputs variable, and the reply
            // comes back through OnDeviceVariables; the poll is skipped when the unit has no
            // children.
            if (_state != null && _state.IsOnline) {
                //выходы могут быть не описаны, тогда - незачем и запрашивать
                if (FindFirstChild<SharpUtils.TreeBase>(_ => true, false) != null)
                    Server.SendAsync(new PktRequestDeviceVariable(DeviceVarValue.AP_OUTPUTS, ApId));
            }

            // Stored last, so the comparison above always sees the previous reading.
            _quality = quality;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void OnServerEvent(DevEventBase ev) {
            //первый же идшный евент означает, что больше идшных нет
            //теперь евенты могут идти уже в реал-тайме
            if (ev.Type == EventType.AccessGranted)
                _waitMissEvents = false;

            // The flag is cleared before this call, so the first AccessGranted event is itself
            // built with the configured auto-pass flags and not with Disable.
            IEnumerable<Msg> msgs = ev.CreateMsg(this, _useTabnum, _waitMissEvents ? AutoPass.Disable : getAutoPass());

            // SetState receives the field by ref and reports whether the set changed; states are
            // published before the event messages that caused them.
            if (ev.SetState(ref _currentStates))
                compareAndSendNewStates(_currentStates, true); //isServerEvent = true

            foreach (Msg msg in msgs)
                SendMessage(msg);
        }

        /// <summary>
        /// Synchronized, because this method is called both from device state events and from
        /// PROCESS_ALARM handling on another path. OnServerEvent and checkPower take the same lock, as the
        /// transport's workers may handle their packets at once and each rewrites the state set.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void OnStateEvent(ApState state, bool forced = false)
        {
            //вначале смотрим, не получили ли мы онлайн
            if (_state == null || (state != null && _state.IsOnline != state.IsOnline)) {
                // Sent only when there is no previous snapshot or the online flag differs from it.
                // Going online requests the inputs variable, whose reply feeds checkPower. Going
                // offline re-arms _waitMissEvents so auto-pass stays disabled until the next
                // AccessGranted event.
                SendMessage(state.IsOnline ? Events.LINK_SET : Events.LINK_LOST);
                if (state.IsOnline) {
                    //запрашиваем показания переменной 13 (все входы - кнопка А тампер A датчик пожара кнопка Б аккумулятор)
                    Server.SendAsync(new PktRequestDeviceVariable(DeviceVarValue.AP_INPUTS, ApId));
                }
                else
                    _waitMissEvents = true;
            }

            // Starts as LOST and stays so when state is null or offline; when online, the first
            // slot is replaced by the mode name.
            List<string> allState = new List<string> { States.LOST };
            if (state != null && state.IsOnline) {
                string msg = null;
                switch (state.Mode) {
                    case ApState.ApMode.Normal:
                        msg = States.NORMAL;
                        allState[0] = States.NORMAL;
                        break;
                    case ApState.ApMode.Locked:
                        msg = States.LOCKED;
                        allState[0] = States.LOCKED;
                        break;
                    case ApState.ApMode.Unlocked:
                        msg = States.UNLOCKED;
                        allState[0] = States.UNLOCKED;
                        break;
                }
                if (msg != null) {
                    // The mode message is sent only on a mode change, but the state set below is
                    // recomputed every time.
                    if (_state == null || _state.Mode != state.Mode)
                        SendMessage(msg);
                }

                // Alarm, power and held flags already present in _currentStates are carried into
                // the composite set.
                if (_currentStates.Contains(States.FIRE))
                    allState.Add(States.FIRE);
                if (_currentStates.Contains(States.CRACKED))
                    allState.Add(States.CRACKED);
                if (_currentStates.Contains(States.POWER_ACCU))
                    allState.Add(States.POWER_ACCU);
                if (_currentStates.Contains(States.HELD))
                    allState.Add(States.HELD);
                // NORMAL is dropped when any flag accompanies it, while LOCKED and UNLOCKED are
                // kept. For example, Normal with FIRE gives [FIRE], but Locked with FIRE gives
                // [LOCKED, FIRE].
                if (allState.Contains(States.NORMAL) && allState.Count > 1) //если НОРМа не одна
                    allState.Remove(States.NORMAL);
            }

            // The new snapshot is stored only after all comparisons, because the code above must
            // compare against the previous state.
            compareAndSendNewStates(allState, forced);
            _state = state;
        }

        /// <summary>
        /// Acts only if the unit was online; clearing _state makes the next OnStateEvent report the
        /// link again.
        /// </summary>
        public void OnServerLost()
        {
            if (_state != null && _state.IsOnline) {
                compareAndSendNewStates(new[] { States.LOST });
                _state = null;
            }
        }

        /// <summary>
        /// Функция расчитывает ruleFlags4, возвращаемые контроллером в сфинксовском евенте запроса.
        /// Она используется в случае получения OK
        /// </summary>
        byte getRuleFlags4(dralaria.brivirio.module.services.User user) {
            // Returns 12 when arm and disarm are both allowed, 4 for disarm only, 8 for arm only,
            // and 0 otherwise; 12 is the two single flags combined.
            SprParser parser = SprParser.Get();

            // Collects the access points from the user's levels that point at this unit, carry arm
            // or disarm rights and do not have time zone -2.
            IEnumerable<AP> aps = parser.IntellectLevels.Values.Where(x => user.LevelList.Contains(x.Number)).
                SelectMany(x => x.AccessPoints.Where(ap => ap.TimeZone != -2 && ap.Type == CoreType && ap.Id == CoreId && (ap.Arm || ap.Disarm)));

            if (aps.Count() > 0) //есть ли вообще нужная зона
            {
                // A time zone of -1 is accepted without any lookup; any other zone must exist in
                // the parser and be active. Only the first match decides the flags.
                AP ap = aps.FirstOrDefault(ap => ap.TimeZone == -1 || (parser.IntellectTimeZones.ContainsKey(ap.TimeZone) && parser.IntellectTimeZones[ap.TimeZone].IsActive));

                if (ap != null) { //есть ли нужная активная зона
                    if (ap.Arm && ap.Disarm)
                        return 12;
                    if (ap.Disarm)
                        return 4;
                    if (ap.Arm)
                        return 8;
                }
            }
            return 0;
        }

        /// <summary>
        /// Пользователь проверяется на наличие правил доступа на данном выходе
        /// </summary>
        static bool checkBidirectionalTimezone(Timezone tz, bool isEntry)
        {
            // Splits the zone's intervals alternately: even positions are entry intervals and odd
            // positions are exit intervals.
            List<Interval> entryIntervals = new List<Interval>();
            List<Interval> exitIntervals = new List<Interval>();

            for (int i = 0; i < tz.Intervals.Count; i += 2) {
                entryIntervals.Add(tz.Intervals[i]);

                // With an odd count the last interval serves both directions. For example, with
                // [A, B, C], step 0 gives entry A and exit B, step 2 gives entry C and exit C, so
                // entry is {A, C} and exit is {B, C}.
                if (i == tz.Intervals.Count - 1) //нечетное число интревалов, добавляем последний
                    exitIntervals.Add(tz.Intervals[i]);
                else if (i + 1 < tz.Intervals.Count)
                    exitIntervals.Add(tz.Intervals[i + 1]);
            }

            // Checks against local time, DateTime.Now.
            return (isEntry ? entryIntervals : exitIntervals).Any(interval => interval.Includes(DateTime.Now));
        }

        /// <summary>
        /// Обрабатывает IT-запросы (coж)
        /// Возвращает данные о конкретном пользователе и причину отказа
        /// </summary>
        /// <param name="user">Будет возвращен конкретный пользователь, а ы его отстутствии null</param>
        /// <param name="ruleFlags4">Флаг RuleFlags4</param>
        byte getITDenyReason(ushort fac, ushort code, bool isEntry, out dralaria.brivirio.module.services.User user, out byte ruleFlags4)
        {
            // Codes used here are 3 for an unknown card, 4 for any access state not listed below,
            // 255 for allowed, and 1, 5, 6 and 7 for the states mapped in the switch; ruleFlags4
            // stays 0 unless access is allowed.
            ruleFlags4 = 0;

            // The card is looked up by the decimal strings of facility and code; the result is
            // also kept in tempUser for use inside the lambda below.
            var tempUser = SprParser.Get().GetUserByCard(fac.ToString(), code.ToString());
            user = tempUser;
            if (user == null) //карта отсустствует в базе
                return 3;

            // The region parameter is chosen by direction, region_in for entry and region_out for
            // exit.
            AccessState accessState = SprParser.Get().CheckAccessState(user, CoreId, CoreType, true, true, DrarerexParams.GetParam(isEntry ? "region_in" : "region_out"));
            byte denyReason = 4;
            switch (accessState) {
                case AccessState.AccessAllowed:
                    ruleFlags4 = getRuleFlags4(user);
                    denyReason = 255;
                    break;
                case AccessState.Antipassback:
                    denyReason = 7;
                    break;
                case AccessState.CardExpired:
                    // When the server's IncludeDay setting is on, a card that expires today still
                    // passes. A null Expired becomes DateTime.MaxValue, whose date is never today,
                    // so that case yields 1.
                    if (Server.IncludeDay)
                    {
                        DateTime expired = user.Expired == null ? DateTime.MaxValue : user.Expired.Value;
                        if (expired.Date == DateTime.Now.Date) {
                            ruleFlags4 = getRuleFlags4(user);
                            denyReason = 255;
                        }
                        else
                            denyReason = 1;
                    }
                    else
                        denyReason = 1;
                    break;
                case AccessState.DateHasNotCome:
                    denyReason = 1;
                    break;
                case AccessState.WrongAccessPoint:
                    denyReason = 5;
                    break;
                case AccessState.UserBlocked:
                    denyReason = 6;
                    break;
            }

            // The extra direction check runs only for an allowed result, in bidirectional mode,
            // and for users whose levels do not include -1.
            if (denyReason == 255 &&  //Проверяем режим работы "Вход/Выход"
                SphinxUtils.IsBidirectionalMode() &&
                !user.LevelList.Contains(-1)) {

                SprParser parser = SprParser.Get();
                // Unlike getRuleFlags4, this selects access points of type SPHINX_AP and leaves
                // out both -1 and -2 time zones.
                List<AP> aps =
                    parser.IntellectLevels.Values.Where(l => tempUser.LevelList.Contains(l.Number)).SelectMany(l =>
                    l.AccessPoints.Where(ap =>
                        ap.Type == Objects.AP && ap.Id == CoreId && ap.TimeZone != -2 && ap.TimeZone != -1)).ToList();

                // Denies with 6 only when such access points exist and none of their zones is open
                // for this direction now; with no matching access points, the result stays 255.
                if (aps.Count > 0 && !aps.Any(ap => checkBidirectionalTimezone(parser.IntellectTimeZones[ap.TimeZone], isEntry)))
                    denyReason = 6;
            }

            return denyReason;
        }

        public void OnAccessRequest(SphinxPacket packet, Transport comm)
        {
            // The sequence id is read from the first four bytes and is echoed in every reply so
            // the controller can match it to its request.
            int seqId = SphinxUtils.GetInt32(packet.UserData, 0);
            ushort fac, code;

            // Byte 8 gives the card format length in bits.
            switch (packet.UserData[8]) {
                case 0x18:	//24 бита
                    // In the 24-bit format the facility is one byte at offset 9 and the code is
                    // two bytes at offset 10.
                    fac = packet.UserData[9];		//24 бита: FFCCCC
                    code = SphinxUtils.GetUInt16(packet.UserData, 10);
                    break;
                case 0x20:	// 32 бита            
                    // In the 32-bit format the facility is two bytes at offset 9 and the code is
                    // two bytes at offset 11.
                    fac = SphinxUtils.GetUInt16(packet.UserData, 9);		//32 бита: FFFFCCCC
                    code = SphinxUtils.GetUInt16(packet.UserData, 11);
                    break;
                default:
                    // An unsupported format gets the same reason 3 as an unknown card, with no
                    // core event; the send is not awaited.
                    comm.SendAsync(new PktPolicyReply(seqId, 3)).ContinueWith(t => { });
                    return;
            }

            dralaria.brivirio.module.services.User user;
            byte ruleFlags4;
            // Value 2 is treated as entry and every other value as exit, throughout this method.
            byte event_direction = packet.UserData[20]; //направление поумолчанию      1 - выход, 2 - вход


            //проверка, включен ли режим  Свободный вход или свободный выход
            bool isfreeinOrOut =
                DrarerexParams.GetParamAsInt32(event_direction == 2 ? Params.ACS_CTRL_ENTRY : Params.ACS_CTRL_EXIT) == 0;

            // Computed before the free-mode branch, so both replies use the same decision and the
            // lookups run only once.
            byte denyReason = getITDenyReason(fac, code, event_direction == 2, out user, out ruleFlags4);

            // In free mode the reply includes ruleFlags4 and no OP_REQUEST event is raised.
            if (isfreeinOrOut) {
                comm.SendAsync(new PktPolicyReply(seqId, denyReason, 0, 0, ruleFlags4)).ContinueWith(t => { });
                return;
            }

            // Otherwise the reply carries 32 for entry or 16 for exit, and the decision is also
            // reported to the core.
            comm.SendAsync(new PktPolicyReply(seqId, denyReason, (byte)(event_direction == 2 ? 32 : 16))).ContinueWith(t => { });

            // The event is addressed with the unit's source type and id from its parameters.
            Msg msg = new Msg(DrarerexParams.SourceType, DrarerexParams.SourceId, event_direction == 2 ? Events.OP_REQUEST_IN : Events.OP_REQUEST_OUT);
            msg.SetParamInt(Params.DENY_REASON, denyReason);
            msg.SetParamInt("facility_code", fac);
            msg.SetParamInt("card", code);

            // param1 is set only when the card matched a user, so unknown cards produce an event
            // without it.
            if (user != null)
                msg.SetParam("param1", user.Id);

            SendMessage(msg);
        }

        #region ITreeBase members

        protected override void onInit(Msg message) {
            base.onInit(message);
            // Registered after base initialisation, so that the server can route packets addressed
            // to this ApId here.
            Server.RegisterAp(ApId, this);
        }

        protected override void onSetParams(Msg oldParams) {
            int oldApId = oldParams.GetParamAsInt32(Params.AP_ID);
            // The old id comes from the previous parameters; the unit is re-registered only when
            // the id actually changed.
            if (ApId != oldApId) {
                Server.UnregisterAp(oldApId, this);
                Server.RegisterAp(ApId, this);
            }
        }

        protected override void onDelete() {
            // Unregisters using the current ApId, which matches the registration as long as
            // onSetParams kept them in step.
            Server.UnregisterAp(ApId, this);
        }

        #endregion

        /// <summary>
        /// The mode is sent as the enum's integer value, with Normal 0, Locked 1 and Unlocked 2 by
        /// declaration order; unknown actions return before anything is sent.
        /// </summary>
        internal void ControlAp(Msg msg)
        {
            ApState.ApMode apMode;
            string info = string.Empty;
            switch (msg.Action)
            {
                case Reacts.NORM_AP:
                    apMode = ApState.ApMode.Normal;
                    info = Resources.EchoNormal;
                    break;
                case Reacts.LOCK_AP:
                    apMode = ApState.ApMode.Locked;
                    info = Resources.EchoBlock;
                    break;
                case Reacts.UNLOCK_AP:
                    apMode = ApState.ApMode.Unlocked;
                    info = Resources.EchoUnblock;
                    break;
                default:
                    return;
            }

            Server.SendAsync(new PktChangeMode((int)apMode, ApId));
            // The operator notice is sent right after the packet is queued, without waiting for
            // any reply.
            if (!string.IsNullOrWhiteSpace(info))
                SphinxUtils.NotifyWithOperator(this, info, msg.GetParam("operator"));
        }

        protected override void onMessage(Msg message)
        {
            string info = string.Empty;
            switch (message.Action)
            {
                // Once set, the flag stays on for the life of the object.
                case Reacts.USE_TABNUM_FIELD:
                    _useTabnum = true;
                    break;
                case Reacts.OP_DENIED:
                case Reacts.OP_ACCESS:
                    // The operator's decision is sent as 1 for access and 0 for denied.
                    Server.SendAnswerOpReq(new PktOpReply(ApId, (message.Action == Reacts.OP_ACCESS) ? (byte)1 : (byte)0));
                    info = (message.Action == Reacts.OP_ACCESS) ? Resources.EchoOpAccess : Resources.EchoOpDenied;
                    break;
                case Reacts.NORM_AP:
                case Reacts.LOCK_AP:
                case Reacts.UNLOCK_AP:
                    // Returns at once because ControlAp sends its own operator notice.
                    ControlAp(message);
                    return;
                case Reacts.RESET:
                    Server.SendAsync(new PktResetDevice(ApId));
                    info = Resources.EchoReset;
                    break;
                case Reacts.OPEN_IN:
                case Reacts.OPEN_OUT:
                    // Uses the same direction codes as access requests: 2 for in and 1 for out.
                    Server.SendAsync(new PktOpenDirectionRequest(ApId, (byte)((message.Action == Reacts.OPEN_IN) ? 2 : 1)));
                    info = Resources.EchoOpen;
                    break;
                case Reacts.PROCESS_ALARM:
                    // Clears the fire and crack flags and publishes the reduced set, then re-runs
                    // OnStateEvent on the stored snapshot to rebuild the composite set without
                    // them, then asks the server for all states to refill anything still active.
                    _currentStates.RemoveAll(s => s == States.FIRE || s == States.CRACKED);
                    compareAndSendNewStates(_currentStates, true);
                    if (_state != null)
                        OnStateEvent(_state, true);
                    Server.SendAsync(new PktAllStateRequest()); //больше компонентов с аларми активностью нет
                    info = Resources.EchoProcessed;
                    break;
            }

            if (!string.IsNullOrWhiteSpace(info))
                SphinxUtils.NotifyWithOperator(this, info, message.GetParam("operator"));
        }
    }

    /// <summary>
    /// String keys used for unit parameters and message parameters across the module.
    /// </summary>
    static class Params
    {
        public const string INITIAL_STATE = "initial_state";

        public const string NUMBER = "number";
        public const string IP = "ip";
        public const string SERVER_PORT = "server_port";
        public const string LOGIN = "login";
        public const string PASSW = "password";
        public const string CARD_TYPE = "card_type";
        public const string INCLUDE_DAY = "include_day";
        public const string PARITY = "parity";
        public const string AP_ID = "ap_id";
        public const string TICKET = "ticket";

        public const string DIRECTION = "direction";
        public const string DENY_REASON = "deny_reason";
        public const string SYNC_INTERVAL = "sync_interval";
        public const string ACS_CTRL_EXIT = "acs_ctrl_exit";
        public const string ACS_CTRL_ENTRY = "acs_ctrl_entry";
        public const string AP_TYPE = "ap_type";
        public const string AP_AUTO_ACS_ENTRY = "auto_acs_entry";
        public const string AP_AUTO_ACS_EXIT = "auto_acs_exit";

        //для создания контроллера в объекте Norrinix
        public const string PORT = "port";
        public const string DB_VER = "dbver";
        public const string I_VER = "iver";
        public const string DB_PASS = "db_password";
        internal const string CASTLE_ID = "castle_id";
        internal const string EXPARAM = "exparam";
        internal const string ALWAYS_LVL_CID = "always_lvl_cid";
        internal const string ALWAYS_TZ_CID = "always_tz_cid";
        internal const string WORK_MODE = "work_mode";
        internal const string ACS_DYNAMIC = "acs_dynamic";
        internal const string LIC_PLATE_PARM_NAME = "lic_plate_parm_name";
        internal const string LIC_PLATE = "lic_plate";
    }

    /// <summary>
    /// Object type names and brand strings; AP is the type used to match access points in the
    /// bidirectional check.
    /// </summary>
    static class Objects {
        internal const string BRAND = "Norrinix";
        internal const string MODEL = "Norrinix";

        public const string AP = "SPHINX_AP";
        public const string SERVER = "SPHINX_SRV";
        public const string OUTPUT = "SPHINX_OUTPUT";

        internal const string OBJ_PERSON = "PERSON";
        internal const string EX_LEVELS = "LEVELS";
        internal const string TIME_ZONE = "TIME_ZONE";
    }

    /// <summary>
    /// Names that make up the state sets published by compareAndSendNewStates.
    /// </summary>
    static class States {
        public const string HELD = "HELD";
        public const string LOST = "LOST";
        public const string FIRE = "FIRE";
        public const string NORMAL = "NORMAL";
        public const string LOCKED = "LOCKED";
        public const string UNLOCKED = "UNLOCKED";
        public const string CRACKED = "CRACKED";
        public const string ON = "ON";
        public const string OFF = "OFF";
        public const string POWER_ACCU = "POWER_ACCU";
    }

    /// <summary>
    /// Command names received in onMessage; NORM_AP, LOCK_AP and UNLOCK_AP differ from their field
    /// names ("NORM", "LOCK", "UNLOCK").
    /// </summary>
    static class Reacts {
        internal const string CHECK_AUTO_EXIST = "CHECK_AUTO_EXIST";
        internal const string USE_TABNUM_FIELD = "USE_TABNUM_FIELD";
        internal const string SEND_CMND_WRITE = "SEND_CMND_WRITE";

        public const string OP_ACCESS = "OP_ACCESS";
        public const string OP_DENIED = "OP_DENIED";
        public const string WRITE_SPR = "WRITE_SPR";
        public const string SYNC_TREE = "SYNC_TREE";
        public const string REGISTER = "REGISTER";
        public const string NORM_AP = "NORM";
        public const string LOCK_AP = "LOCK";
        public const string UNLOCK_AP = "UNLOCK";
        public const string RESET = "RESET";
        public const string PROCESS_ALARM = "PROCESS_ALARM";

        public const string OPEN_IN = "OPEN_IN";
        public const string OPEN_OUT = "OPEN_OUT";

        public const string ON = "ON";
        public const string OFF = "OFF";
    }

    /// <summary>
    /// Event names sent to the core; several AP events share their string values with names in
    /// States.
    /// </summary>
    static class Events
    {
        internal const string CHECK = "CHECK";

        #region Evens of Server

        public const string CAM_DETECT = "CAM_DETECT";

        public const string PASS_ABORTED = "PASS_ABORTED";
        public const string OP_END = "OP_END";

        public const string LINK_SET = "LINK_SET";
        public const string LINK_LOST = "LINK_LOST";

        public const string OP_REQUEST_IN = "OP_REQUEST_IN";
        public const string OP_REQUEST_OUT = "OP_REQUEST_OUT";
        public const string SYSTEM_MESSAGE = "SYSTEM_MESSAGE";

        #endregion

        #region Events of AP

        public const string AP_CRACK_DOOR = "CRACK_DOOR";
        public const string AP_ACCESS_ADUNLOCK = "ACCESS_ADUNLOCK";
        public const string AP_OPEN_IN = "OPEN_IN";
        public const string AP_ACCESS_OPENDOOR = "ACCESS_OPENDOOR";
        public const string AP_ACCESS_CAR = "ACCESS_CAR";
        public const string AP_FIRE_BEGIN = "FIRE_BEGIN";
        public const string AP_FIRE_END = "FIRE_END";
        public const string AP_BOX_OPENED = "BOX_OPENED";
        public const string AP_BOX_CLOSED = "BOX_CLOSED";
        public const string AP_CLOSING_GATE = "CLOSING_GATE";
        public const string AP_OPENING_GATE = "OPENING_GATE";
        public const string AP_MOVING_GATE = "MOVING_GATE";
        public const string AP_DOOR_HELD = "DOOR_HELD";
        public const string AP_DOOR_NOT_HELD = "DOOR_NOT_HELD";
        public const string AP_NORMAL = "NORMAL";
        public const string AP_LOCKED = "LOCKED";
        public const string AP_UNLOCKED = "UNLOCKED";
        public const string AP_ACCESS_DENIED = "ACCESS_DENIED";
        public const string AP_REG_NOT_COMPLETED = "REG_NOT_COMPLETED";
        public const string AP_POWER_LINE = "POWER_LINE";
        public const string AP_POWER_ACCU = "POWER_ACCU";

        #endregion

        #region Events of Output

        public const string OUTPUT_ON = "ON";
        public const string OUTPUT_OFF = "OFF";

        #endregion

        internal const string GET_EXPARAM = "GET_EXPARAM";

        internal const string GET_ALL_EXT_PARAMS = "GET_ALL_EXT_PARAMS";
        internal const string ALCO_DONE = "ALCO_DONE";

        internal const string CHECK_AUTO_ERROR = "CHECK_AUTO_ERROR";
        internal const string AUTO_EXISTS = "AUTO_EXISTS";
        internal const string AUTO_NOT_EXIST = "AUTO_NOT_EXIST";
    }

    /// <summary>
    /// Numeric packet group and type codes.
    /// </summary>
    static class Consts
    {
        internal const int DEVICE_STATE_GROUP = 85;
        internal const int DEVICE_QUALITY_UPDATE_GROUP = 86;
        internal const int GET_VAR_GROUP_REPLY = 90;

        internal const int HELLO_REPLY = 106;
        internal const int LOGIN_V3_REPLY = 108;
        internal const int DEV_EVENT_3 = 109;

        internal const int DEV_EVENT_3A = 115;

        internal const int DB_SELECT_REPLY = 117;
        internal const int DB_UPDATE_REPLY = 134;

        internal const int SYNC_DB_REPLY = 137;

        internal const int POLICY_REQUEST = 153;

        internal const int LOG_STREAM_GET_LAST_ID = 228;
        internal const int LOG_STREAM_NOTI = 229;

        /// <summary>
        /// A new EventId is built on every access; its id reuses the DEV_EVENT_3 value.
        /// </summary>
        internal static EventId LOG_ID => new EventId(DEV_EVENT_3, "norrinix");
    }

    /// <summary>
    /// One controller output shown as an ON/OFF unit under a SphinxAp.
    /// </summary>
    class SphinxOutput : SphinxTreeBase {
        public override UnitType Type => UnitType.Output;

        public SphinxOutput(Msg settings, ILogger logger)
            : base(settings, logger) {
        }

        /// <summary>
        /// Пытаемся достать номер выхода, отсеиваем физические выходы
        /// </summary>
        /// <param name="number">Номер выхода</param>
        private bool tryGetNumberIfSupported(out int number) {
            number = DrarerexParams.GetParamAsInt32(Params.NUMBER);
            // Only numbers 13 to 21 inclusive are handled; for any other number both
            // OnOutputStates and onMessage do nothing.
            return number >= 13 && number <= 21;
        }

        /// <summary>
        /// Метод определяет статусы выхода
        /// </summary>
        internal void OnOutputStates(Dictionary<int, bool> allStates)
        {
            int index;
            if (tryGetNumberIfSupported(out index))
            {
                // An ON or OFF event is sent only when that state is not already held; the state
                // set is then replaced by the single current value. For example, if the output is
                // already ON and true arrives again, no event is sent and the set stays [ON].
                if (allStates[index] && !_currentStates.Contains(States.ON))
                    SendMessage(States.ON);
                else if (!allStates[index] && !_currentStates.Contains(States.OFF))
                    SendMessage(States.OFF);
                compareAndSendNewStates(new []{allStates[index] ? States.ON : States.OFF });
            }
        }

        protected override void onMessage(Msg message) {
            // Every incoming message is logged, including those for unsupported numbers.
            Log.LogInformation(Consts.LOG_ID, "sphinxdbg: {0}:{1}:{2}", this.CoreType, this.CoreId, message.Action);
            int number;
            if (tryGetNumberIfSupported(out number)) {
                string info = string.Empty;
                switch (message.Action) {
                    case States.ON:
                    case States.OFF:
                        info = (message.Action == States.ON) ? Resources.EchoOutputOn : Resources.EchoOutputOff;
                        // The port is addressed through the parent access point's ApId, so the
                        // output must sit under a SphinxAp.
                        Server.SendAsync(new PktTogglePort(GetParent<SphinxAp>().ApId, number, message.Action == States.ON));
                        break;
                }
                if (!string.IsNullOrWhiteSpace(info)) {
                    SphinxUtils.NotifyWithOperator(this, info, message.GetParam("operator"));
                }
            }
        }
    }

    /// <summary>
    /// Holds one named key; for the LastID key it also tracks the highest event number seen.
    /// </summary>
    class SphinxRegistry {
        internal const string LastID = "LastID";
        internal const string GUEST_DEPARTMENT = "GuestDepartment";
        internal const string ACCESS_IN_ON_OPEN_IN = "AccessOpenIn";

        string _id;
        IRepository<string> _sphinxKey;
        private readonly ILogger _logger;
        int _lastEventNum;

        internal string Value {
            // A missing value reads as an empty string.
            get { return _sphinxKey.Get(_id) ?? ""; }
            set { _sphinxKey.Update(_id, value); }
        }

        internal int LastEventNum => _lastEventNum;

        internal SphinxRegistry(string id, ILogger logger) {
            _id = id;
            _logger = logger;
            Refresh();
        }

        internal void UpdateLastEventNum(int value) {
            // Only the LastID instance tracks event numbers; calls on other instances are ignored.
            if (_id != SphinxRegistry.LastID)
                return;
            lock (this) {
                // Accepts only a higher number or -1 as a reset. For example, with 10 stored, 7 is
                // ignored, 12 is stored as "12", and -1 resets the value.
                if (value == -1 || value > _lastEventNum) {
                    _lastEventNum = value;
                    _sphinxKey.Update(_id, value.ToString());
                }
            }
        }

        internal void Refresh() {
            try {
                // Each refresh builds a new repository from an empty dictionary and seeds the key
                // with "-1" when it reads back empty.
                _sphinxKey = RepoFactory.CreateTemp(new Dictionary<string, string>());
                if (string.IsNullOrEmpty(_sphinxKey.Get(_id)))
                    _sphinxKey.Update(_id, "-1");

                int value;
                // Instances other than LastID always hold -1, and an unparsable stored value also
                // gives -1.
                _lastEventNum = (_id != SphinxRegistry.LastID ? -1 : (int.TryParse(_sphinxKey.Get(_id), out value) ? value : -1));
            }
            catch (Exception e) {
                // A failure is logged and not rethrown, so the constructor still completes.
                _logger.LogError(Consts.LOG_ID, e, "sphinx dbg: access to the registry denied");
            }
        }
    }
}
