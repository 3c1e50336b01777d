/*
 * Turns a device event packet into an event object and then into outgoing messages. Parse reads
 * the event type from bytes 20 and 21 of the packet's user data and lets getDevEvent pick the
 * subclass. It then fills ids, card, user, object name, direction, extended command and time;
 * these properties have private setters, so Parse is the only place that fills them and must run
 * before anything reads them. CreateMsg builds one Msg per action name the subclass returns from
 * GetEventAction, using the subclass's GetEventInfo as text. SetState lets a subclass add or
 * remove names in a caller's state list and report whether the list changed.
 */
using DRAREREX.Misc;
using RunModule.BitUtils;
using RunModule.norrinix_run.Properties;
using SharpUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dralaria.brivirio.module.services;

namespace RunModule.DeviceProtocol
{
    /// <summary>
    /// Base for parsed device events: subclasses decide the action names, the info text and the
    /// state changes, while parsing and message building are shared here.
    /// </summary>
    abstract class DevEventBase
    {
        /// <summary>
        /// Each returned name becomes one Msg in CreateMsg unless the AutoPass filter drops it; an
        /// empty name is not skipped and still yields a Msg.
        /// </summary>
        internal abstract IEnumerable<string> GetEventAction();

        internal string ObjName { get; private set; }
        internal IList<byte> RawCard { get; private set; }
        internal EventType Type { get; private set; }
        internal CardInfo Card { get; private set; }
        /// <summary>
        /// Byte 25 of the user data, or 0 when the data holds 25 bytes or fewer; subclasses read it
        /// as a reason or status code.
        /// </summary>
        internal int ExtCmnd { get; private set; }
        /// <summary>
        /// Byte 24 of the user data cast to Direction, or 0 when the data is too short.
        /// </summary>
        internal Direction Direction { get; private set; }
        internal DateTime DateTime { get; private set; }
        internal Int32 ApId { get; private set; }
        internal Int32 ObjId { get; private set; }
        /// <summary>
        /// Kept so subclasses can read bytes beyond the parsed fields, such as byte 5 in
        /// SimpleEvent and bytes 38 and 39 in PassDenyEv.
        /// </summary>
        protected SphinxPacket Packet { get; private set; }
        /// <summary>
        /// Set from the database by ObjId for card events, otherwise found by card among the users
        /// from SprParser; stays null when neither finds one.
        /// </summary>
        internal User User { get; private set; }

        protected DevEventBase()
        {
            RawCard = new List<byte>();
        }

        /// <summary>
        /// Runs lazily as an iterator, so nothing is built until the result is enumerated, and each
        /// enumeration builds new Msg objects. The flags in genOnAccessOnGrunted turn granted or
        /// unlocked access into pass messages: with AutoPass.In set, an ALLOWED_ACCESS item on an
        /// In event goes out as ACCESS_IN, while an Out event with only In set keeps
        /// ALLOWED_ACCESS.
        /// </summary>
        internal IEnumerable<Msg> CreateMsg(TreeBase treeBase, bool useTabNum, AutoPass genOnAccessOnGrunted = AutoPass.Disable)
        {
            foreach (var item in GetEventAction())
            {
                var msg = new Msg(treeBase.CoreType, treeBase.CoreId, item);

                // With the matching flag on, ACCESS_OUT1 and ACCESS_IN names coming straight from
                // GetEventAction are dropped, so these pass messages then come only from the
                // renaming below.
                if (!((item == "ACCESS_OUT1") && genOnAccessOnGrunted.HasFlag(AutoPass.Out)))
                    if (!((item == "ACCESS_IN") && genOnAccessOnGrunted.HasFlag(AutoPass.In)))
                    {
                        // Renaming needs both the name ALLOWED_ACCESS or ACCESS_ADUNLOCK and a
                        // direction whose flag is set; Unknown or Undefined directions keep the
                        // original name.
                        if (genOnAccessOnGrunted != AutoPass.Disable && (item == "ALLOWED_ACCESS" || item == "ACCESS_ADUNLOCK") &&
                            Direction == Direction.In && genOnAccessOnGrunted.HasFlag(AutoPass.In))
                            msg = new Msg(treeBase.CoreType, treeBase.CoreId, "ACCESS_IN");
                        else if (genOnAccessOnGrunted != AutoPass.Disable && (item == "ALLOWED_ACCESS" || item == "ACCESS_ADUNLOCK") &&
                            Direction == Direction.Out && genOnAccessOnGrunted.HasFlag(AutoPass.Out))
                            msg = new Msg(treeBase.CoreType, treeBase.CoreId, "ACCESS_OUT1");

                        // param0 comes from the virtual GetEventInfo, so each subclass supplies
                        // its own text.
                        msg.SetParam("param0", GetEventInfo());

                        var user = User;
                        if (user != null)
                        {
                            msg.SetParam("param1", user.Id);
                        }

                        // Card is CardInfo.None for every event type Parse reads no card for, so
                        // these params are set only on card events with a known card type.
                        if (Card != CardInfo.None)
                        {
                            msg.SetParam("card", Card.Number);

                            if (useTabNum)
                            {
                                // The tab number puts bits 8 to 15 of Facility above the 16-bit
                                // card Number and prints six hex digits: Facility 0x1234 with
                                // Number 0x5678 gives 0x125678, "125678". A w24 facility fits in
                                // one byte, so that part is 0 and Facility 42 with Number 258
                                // gives "000102".
                                msg.SetParam("tabnum", string.Format("{0:X6}", ((((Card.Facility >> 8) & 0xFF) << 16) | Card.Number)));
                                // A w32 facility sends its high byte, any other card type its low
                                // byte: Facility 0x1234 sends 0x12 for w32 and 0x34 otherwise.
                                msg.SetParam("facility_code",
                                Card.Type == CardType.w32 ? ((Card.Facility >> 8) & 0xFF) : Card.Facility & 0xFF);
                            }
                            else
                            {
                                // Without tab numbers the whole Facility value is sent unchanged.
                                msg.SetParam("facility_code", Card.Facility);
                            }
                        }

                        msg.SetParam("date", DateTime.ToString("dd.MM.yy"));
                        msg.SetParam("time", DateTime.ToString("HH:mm:ss"));
                        
                        yield return msg;
                    }
            }
        }

        /// <summary>
        /// Gives the object name only when no user is known, then "(facility) number" when a card
        /// was read. getObjectName ends a name with a space, so ObjName "Gate " with Facility 42
        /// and Number 258 gives "Gate (42) 258"; with a user known the same card gives "(42) 258".
        /// </summary>
        internal virtual string GetEventInfo()
        {
            var sb = new StringBuilder();

            sb.AppendFormat("{0}", User == null ? ObjName : "");
            if (Card != CardInfo.None)
                sb.AppendFormat("({0}) {1}", Card.Facility, Card.Number);

            return sb.ToString();
        }

        /// <summary>
        /// Default for events that carry no state: the list is left alone and false reports no
        /// change. Overrides return true only when they changed the list.
        /// </summary>
        internal virtual bool SetState(ref List<string> states)
        {
            return false;
        }

        /// <summary>
        /// Reads fixed offsets of packet.UserData, so the data must reach at least byte 21 for the
        /// type, and card events need the bytes getCard reads; bytes 24 and 25 are optional.
        /// </summary>
        internal static DevEventBase Parse(DbWorker db, SphinxPacket packet)
        {
            // The type is the two bytes at 20 and 21 read high byte first: 0x01 and 0x02 give
            // 0x0102.
            var type = (EventType)(ushort)(packet.UserData[20] << 8 | packet.UserData[21]); // Эвент

            // The subclass is picked first so the fields below are set on the object that later
            // produces the actions and info.
            var devEvent = getDevEvent(type);
            devEvent.ApId = SphinxUtils.GetInt32(packet.UserData, 8);
            devEvent.ObjId = SphinxUtils.GetInt32(packet.UserData, 12);

            devEvent.Packet = packet;
            devEvent.Type = type;
            // Default for events without a card; only the four card event types below overwrite
            // it.
            devEvent.Card = CardInfo.None;
            if (type == EventType.PassDetected ||
                type == EventType.AccessGranted ||
                type == EventType.PassDeny ||
                type == EventType.PassAborted)
            {
                devEvent.Card = getCard(devEvent.Type, packet.UserData);
                // The user is looked up by the event's object id, whether or not getCard found a
                // card type.
                devEvent.User = db.GetUserBySphinxId(devEvent.ObjId);
            }

            // Fallback when the database gave no user: the card's Facility and Number are compared
            // with each stored card's Facility and Code as decimal text, so stored text with
            // leading zeros such as "042" does not match Facility 42.
            if (devEvent.User == null && devEvent.Card != CardInfo.None)
            {
                //  Поиск юзера в спр по коду карты
                devEvent.User = SprParser.Get().IntellectUsers.Values.AsParallel().FirstOrDefault(x =>
                    x.Cards != null &&
                    x.Cards.Any(card =>
                        card.Facility == devEvent.Card.Facility.ToString() &&
                        card.Code == devEvent.Card.Number.ToString()));
            }

            //  подгружаем имя обекта
            devEvent.ObjName = devEvent.ObjId != 0 ? getObjectName(packet.UserData) : ""; 
            // ExtCmnd and Direction fall back to 0 when bytes 25 or 24 are absent, so short
            // packets still parse.
            devEvent.ExtCmnd = packet.UserData.Count > 25 ? packet.UserData[25] : 0;
            devEvent.Direction = packet.UserData.Count > 24 ? (Direction)packet.UserData[24] : 0;
            devEvent.GetEventInfo();
            devEvent.DateTime = SphinxUtils.ParseDateTime(packet, 1, true);

            return devEvent;
        }

        /// <summary>
        /// Picks the subclass for a type; every type without its own case, PassAborted among them,
        /// becomes a SimpleEvent, whose GetEventAction maps the remaining types.
        /// </summary>
        private static DevEventBase getDevEvent(EventType type)
        {
            switch (type)
            {
                case EventType.PassDetected:
                    return new AccessEv();
                case EventType.PassDeny:
                    return new PassDenyEv();
                case EventType.AccessGranted:
                    return new AccessGrantedEv();
                case EventType.DingoAnalysis:
                    return new AlcoEvent();
                case EventType.CarDetect:
                    return new CamEvents();
                default:
                    return new SimpleEvent();
            }
        }

        /// <summary>
        /// The card block starts one byte earlier for AccessGranted and PassAborted (type at 29)
        /// than for PassDetected and PassDeny (type at 30). w24 has a one-byte facility and a
        /// two-byte number, w32 a two-byte facility and a two-byte number, both high byte first.
        /// For PassDeny with bytes 30 to 33 holding w24, 0x2A, 0x01, 0x02 the result is Facility
        /// 42, Number 258. Any other card type gives CardInfo.None, which also skips the card-based
        /// user search in Parse.
        /// </summary>
        private static CardInfo getCard(EventType type, IList<byte> data)
        {
            var isAccessPass = type == EventType.AccessGranted || type == EventType.PassAborted;
            var result = new CardInfo
            {
                Type = (CardType)data[isAccessPass ? 29 : 30]
            };

            switch (result.Type)
            {
                case CardType.w24:
                    result.Facility = data[isAccessPass ? 30 : 31];
                    result.Number = (data[isAccessPass ? 31 : 32] << 8) + data[isAccessPass ? 32 : 33];
                    return result;
                case CardType.w32:
                    result.Facility = (data[isAccessPass ? 30 : 31] << 8) + data[isAccessPass ? 31 : 32];
                    result.Number = (data[isAccessPass ? 32 : 33] << 8) + data[isAccessPass ? 33 : 34];
                    return result;
            }

            return CardInfo.None;
        }

        /// <summary>
        /// The name starts 20 bytes past the value read at byte 16, runs to the first zero byte or
        /// the end of the data and is decoded as UTF-8; a value of 40 puts the name at byte 60.
        /// </summary>
        protected static string getObjectName(IList<byte> data)
        {
            var offset = ProtocolUtils.ToInt(data, 16, true) + 20;

            // An offset at or past the end of the data gives an empty name instead of reading out
            // of range.
            if (data.Count < offset + 1) return "";

            var objName = Encoding.UTF8.GetString(data.Skip(offset)
                .TakeWhile(s => s != 0).ToArray()); // стринг без \0 на конце

            // A lone "?" counts as no name; any other name gets a trailing space so GetEventInfo
            // can append the card directly.
            return objName == "?" ? "" : string.Format("{0} ", objName); // в сфинксе съезжает поле ApName
        }
    }

    class PassDenyEv : DevEventBase
    {
        /// <summary>
        /// ExtCmnd 17 maps to REG_NOT_COMPLETED and every other value to ACCESS_DENIED, one name
        /// per event.
        /// </summary>
        internal override IEnumerable<string> GetEventAction()
        {
            if (ExtCmnd == 17) yield return "REG_NOT_COMPLETED";
            else yield return "ACCESS_DENIED";
        }

        /// <summary>
        /// Builds direction, reason and then object and card: Direction In with ExtCmnd 7 and no
        /// user gives DirEntry, ". ", DeniedApb, then ", " and the base info. Codes without a case
        /// add no reason, and the base info is left out whenever a user is known.
        /// </summary>
        internal override string GetEventInfo()
        {
            var sb = new StringBuilder();
            switch (Direction)
            {
                case Direction.Unknown:
                    sb.Append(Resources.DirUnk);
                    break;
                case Direction.In:
                    sb.Append(Resources.DirEntry);
                    break;
                case Direction.Out:
                    sb.Append(Resources.DirExit);
                    break;
                case Direction.Undefined:
                    sb.Append(Resources.DirUndef);
                    break;
            }

            switch (ExtCmnd)
            {
                case 1:
                    sb.AppendFormat(". {0}", Resources.DeniedExpired);
                    break;
                case 2:
                    sb.AppendFormat(". {0}", Resources.DeniedSys);
                    break;
                case 3:
                    sb.AppendFormat(". {0}", Resources.DeniedUnk);
                    break;
                case 4:
                    sb.AppendFormat(". {0}", Resources.DeniedRule);
                    break;
                case 5:
                    sb.AppendFormat(". {0}", Resources.DeniedAp);
                    break;
                case 6:
                    sb.AppendFormat(". {0}", Resources.DeniedTz);
                    break;
                case 7:
                    sb.AppendFormat(". {0}", Resources.DeniedApb);
                    break;
                case 17:
                    sb.AppendFormat(". {0}", Resources.DeniedRegNotCompleted);
                    break;
                case 20:
                    sb.AppendFormat(". {0}", Resources.DeniedTimeOut);
                    break;
                case 16: // DINGO
                    // Each nibble is one decimal digit: the low nibble of byte 38 is hundreds, the
                    // two nibbles of byte 39 tens and units, and the sum is divided by 100, so
                    // 0x01 and 0x25 give 125 and then 1.25.
                    float alcogol = (100 * (Packet.UserData[38] & 15) + 10 * ((Packet.UserData[39] & (15 << 4)) >> 4) + (Packet.UserData[39] & 15)) / 100f;
                    sb.AppendFormat(". {0}{1}", Resources.DeniedDingo, alcogol);
                    break;
            }

            if (User == null)
            {
                var result = base.GetEventInfo();
                if (!string.IsNullOrWhiteSpace(result))
                    sb.AppendFormat(", {0}", result);
            }

            return sb.ToString();
        }
    }

    class SimpleEvent : DevEventBase
    {
        /// <summary>
        /// One name per type; types without a case and DevAction commands other than 1 to 3 yield
        /// an empty name, which CreateMsg still sends. ApOnlineStatus reuses the direction byte: 0
        /// means LINK_LOST and any other value LINK_SET.
        /// </summary>
        internal override IEnumerable<string> GetEventAction()
        {
            switch (Type)
            {
                case EventType.FireUnlocking:
                    yield return "FIRE_BEGIN";
                    break;
                case EventType.FireUnlockEnd:
                    yield return "FIRE_END";
                    break;
                case EventType.BoxOpened:
                    yield return "BOX_OPENED";
                    break;
                case EventType.BoxClosed:
                    yield return "BOX_CLOSED";
                    break;
                case EventType.PassAborted:
                    yield return "PASS_ABORTED";
                    break;
                case EventType.DoorNotHeld:
                    yield return "DOOR_NOT_HELD";
                    break;
                case EventType.DoorHeld:
                    yield return "DOOR_HELD";
                    break;
                case EventType.ApOnlineStatus:
                    yield return Direction == 0 ? "LINK_LOST" : "LINK_SET";
                    break;
                case EventType.DevAction:
                    switch (Packet.UserData[5]) // PktEvent_t.Command
                    {
                        case 1:
                            yield return "CLOSING_GATE";
                            break;
                        case 2:
                            yield return "OPENING_GATE";
                            break;
                        case 3:
                            yield return "MOVING_GATE";
                            break;
                        default:
                            yield return "";
                            break;
                    }
                    break;
                case EventType.CustomStatus:
                    // ExtCmnd 1 means POWER_ACCU and every other value POWER_LINE, the same split
                    // SetState uses below.
                    yield return ExtCmnd == 1 ? "POWER_ACCU" : "POWER_LINE";
                    break;
                default:
                    yield return "";
                    break;
            }
        }

        /// <summary>
        /// Only PassAborted gets a direction prefix, followed by ", " and the base info; other
        /// types return the base info alone, or an empty string when it is blank.
        /// </summary>
        internal override string GetEventInfo()
        {
            var sb = new StringBuilder();

            if (Type == EventType.PassAborted)
                switch (Direction)
                {
                    case Direction.Unknown:
                        sb.Append(Resources.DirUnk);
                        break;
                    case Direction.In:
                        sb.Append(Resources.DirEntry);
                        break;
                    case Direction.Out:
                        sb.Append(Resources.DirExit);
                        break;
                    case Direction.Undefined:
                        sb.Append(Resources.DirUndef);
                        break;
                }

            var result = base.GetEventInfo();
            if (!string.IsNullOrWhiteSpace(result))
                sb.AppendFormat(Type == EventType.PassAborted ? ", {0}" : "{0}", result);


            return sb.ToString();
        }

        /// <summary>
        /// Treats the list as a set of flags: names are added only when absent and removed only
        /// when present, and true is returned only when the list changed, so a repeated event
        /// reports false the second time.
        /// </summary>
        internal override bool SetState(ref List<string> states)
        {

            switch (Type)
            {
                case EventType.FireUnlocking:
                    if (!states.Contains("FIRE"))
                    {
                        states.Add("FIRE");
                        return true;
                    }
                    break;
                case EventType.BoxOpened:
                    if (!states.Contains("CRACKED"))
                    {
                        states.Add("CRACKED");
                        return true;
                    }
                    return false;
                case EventType.DoorHeld:
                    if (!states.Contains("HELD"))
                    {
                        states.Add("HELD");
                        return true;
                    }
                    break;
                case EventType.DoorNotHeld:
                    if (states.Contains("HELD"))
                    {
                        states.Remove("HELD");
                        return true;
                    }
                    break;
                case EventType.CustomStatus:
                    // POWER_ACCU follows ExtCmnd: 1 adds it when missing, any other value removes
                    // it when present.
                    if (ExtCmnd == 1 && !states.Contains("POWER_ACCU"))
                    {
                        states.Add("POWER_ACCU");
                        return true;
                    }
                    if (ExtCmnd != 1 && states.Contains("POWER_ACCU"))
                    {
                        states.Remove("POWER_ACCU");
                        return true;
                    }
                    break;
            }

            return false;
        }
    }
}
