/*
 * Static helpers for the Sphinx integration. They decode big-endian integers, dates and
 * device-status words from packet payloads, and encode dates and minute spans back to bytes. They
 * also log packets for debugging and decide which users must be written to which access devices.
 * The parse methods read 4-byte words from SphinxPacket.UserData, while the user rules look up
 * users and levels through SprParser. A few extension methods build castle_id update messages,
 * dequeue in batches and map device types to image names.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SharpUtils;
using DRAREREX.Misc;
using dralaria.brivirio.module.services;
using System.Text;
using System.Collections;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.common;

namespace RunModule
{
    static class SphinxUtils
    {
        /// <summary>
        /// Включен режим двунаправленного интегратора
        /// </summary>
        /// <returns>true - режим включен, false - отключен </returns>
        internal static bool IsBidirectionalMode()
        {
            // Always false.
            return false;
        }

        public static void DbgPacket2(ILogger logger, SphinxPacket packet, string ex = "", bool isSend = false)
        {
            // Each payload byte follows as two hex digits and a bar, e.g. 0A|FF|.
            var str = string.Format("sphinx dbg2 policy {3} trid: {0}, type: {1}, cmd = {2}, data: ", packet.TransactionId, packet.PackType, packet.Command, (isSend ? "-->" : "<--"));

            for (var i = 0; i < packet.UserData.Count; i++)
            {
                str += string.Format("{0:X02}|", packet.UserData[i]);
            }

            if (!string.IsNullOrWhiteSpace(ex))
            {
                // DbgPacket2 appends the extra text in braces at the end, whereas DbgPacket below
                // puts it at the start.
                str = str + "{" + ex + "}";
            }

            logger.LogDebug(Consts.LOG_ID, str);

        }

        public static void DbgPacket(ILogger logger, SphinxPacket packet, string ex = "", bool isSend = false)
        {
            var str = string.Format("sphinx dbg {3} trid: {0}, type: {1}, cmd = {2}, data: ", packet.TransactionId, packet.PackType, packet.Command, (isSend ? "-->" : "<--"));

            for (var i = 0; i < packet.UserData.Count; i++)
            {
                str += string.Format("{0:X02}|", packet.UserData[i]);
            }

            if (!string.IsNullOrWhiteSpace(ex))
            {
                str = str.Insert(0, "{" + ex + "}");
            }

            logger.LogDebug(Consts.LOG_ID, str);

        }

        public static Int32 GetInt32(IList<byte> data, Int32 index)
        {
            // Big-endian, first byte most significant. Example: 00 00 01 02 gives 258, and FF FF
            // FF FF gives -1 because the top shift lands in the sign bit.
            return (data[index] << 24) + (data[index + 1] << 16) + (data[index + 2] << 8) + data[index + 3];
        }

        public static UInt16 GetUInt16(IList<byte> data, Int32 index)
        {
            // Big-endian two bytes, e.g. 12 34 gives 0x1234 (4660).
            return (UInt16)((data[index] << 8) + data[index + 1]);
        }

        public static Int32 GetInt32(SphinxPacket packet, Int32 index)
        {
            return (packet.UserData[index] << 24) + (packet.UserData[index + 1] << 16) + (packet.UserData[index + 2] << 8) + packet.UserData[index + 3];
        }

        public static DateTime ParseDateTime(SphinxPacket packet, Int32 dtOffset, bool isShort)
        {
            // The short form takes seven bytes: a two-byte big-endian year, then one byte each for
            // month, day, hour, minute and second. The long form takes six big-endian Int32
            // values, 24 bytes. Out-of-range values make the DateTime constructor throw.
            if (isShort)
            {
                return new DateTime((packet.UserData[dtOffset] << 8) + packet.UserData[dtOffset + 1],
                                    packet.UserData[dtOffset + 2],
                                    packet.UserData[dtOffset + 3],
                                    packet.UserData[dtOffset + 4],
                                    packet.UserData[dtOffset + 5],
                                    packet.UserData[dtOffset + 6]);
            }

            return new DateTime(GetInt32(packet.UserData, dtOffset),
                                GetInt32(packet.UserData, dtOffset + 4),
                                GetInt32(packet.UserData, dtOffset + 8),
                                GetInt32(packet.UserData, dtOffset + 12),
                                GetInt32(packet.UserData, dtOffset + 16),
                                GetInt32(packet.UserData, dtOffset + 20));
        }

        public static void NotifyWithOperator(SphinxTreeBase source, string echoMessage, String actionOperator)
        {
            User user;

            if (!String.IsNullOrWhiteSpace(actionOperator)
                && SprParser.Get().IntellectUsers.TryGetValue(actionOperator, out user))
            {
                // The operator's name is appended in parentheses only when SprParser knows the id;
                // otherwise the message goes out unchanged.
                source.SendMessage("SYSTEM_MESSAGE", String.Format("{0} ({1})", echoMessage, user.Name));
            }
            else
            {
                source.SendMessage("SYSTEM_MESSAGE", echoMessage);
            }
        }

        public static List<byte> DateTimeToSphinxTime(DateTime dt)
        {
            // Inverse of the short ParseDateTime layout, seven bytes in all. On little-endian
            // machines BitConverter gives the year's low byte first, and Reverse puts the high
            // byte first.
            return new List<byte>(BitConverter.GetBytes((UInt16)dt.Year).Reverse()) { (byte)dt.Month, (byte)dt.Day, (byte)dt.Hour, (byte)dt.Minute, (byte)dt.Second };
        }

        public static List<byte> TimeSpanToSphinxSpan(TimeSpan ts)
        {
            // Whole minutes as two big-endian bytes; e.g. 90 minutes gives 00 5A.
            return new List<byte>(2) { (byte)((int)ts.TotalMinutes >> 8), (byte)ts.TotalMinutes };
        }

        /// <summary>
        /// Вставка даты / времени в intellect формате
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="packet">sphinx пакет</param>
        /// <param name="offset">позиция в пакете</param>
        public static void InjectDateTime(Msg message, SphinxPacket packet, Int32 offset)
        {
            // Reads the seven-byte short form at offset.
            DateTime dt = ParseDateTime(packet, offset, true);
            message.SetParam("date", dt.ToString("dd.MM.yy"));
            message.SetParam("time", dt.ToString("HH:mm:ss"));
        }

        /// <summary>
        /// параметр флагов состояния из последней квитанции
        /// </summary>
        public static Dictionary<int, SphinxAp.ApState> ParseDevStates(SphinxPacket packet)
        {
            var result = new Dictionary<int, SphinxAp.ApState>();

            // Each 4-byte word holds a device number in its top 24 bits, a flag in bit 4 and a
            // mode in the low three bits; e.g. 0x00000513 gives device 5, flag set, mode 3. A word
            // of -1 ends the list. A payload length that is not a multiple of four makes GetInt32
            // index past the end, and a repeated device number makes Add throw.
            for (var i = 0; i < packet.UserData.Count; i += 4)
            {
                var state = GetInt32(packet, i);
                if (state == -1) // прекращение обработки при обнаружении -1
                    break;

                // The mask is a uint, so the word is widened to long and the device number stays
                // in 0..16777215 even when the top bit is set.
                result.Add((int)((state & 0xFFFFFF00) >> 8), new SphinxAp.ApState((state & 0x00000010) != 0,
                                                                              (SphinxAp.ApState.ApMode)(state & 0x00000007)));
            }

            return result;
        }

        /// <summary>
        /// Получение секретной переменной устройства
        /// </summary>
        public static Dictionary<int, bool> ParseDeviceVariable(ILogger logger, SphinxPacket packet)
        {
            var result = new Dictionary<int, bool>();

            // The 32-bit word at payload offset 8 holds the variable bits.
            var numVars = GetInt32(packet, 8);

            var str = "debug variable: ";
            // On a little-endian machine the reversed bytes put the word's high byte first, and
            // BitArray counts from the low bit of each byte. Index 0 is therefore bit 24 and index
            // 31 is bit 7; e.g. 0x01000000 sets only index 0.
            var deb = new BitArray(BitConverter.GetBytes(numVars).Reverse().ToArray());
            for (var i = 0; i < 32; i++)
            {
                // The log line shows + for a set bit and o for a clear one.
                str += deb[i] ? "+" : "o";

                result.Add(i, deb[i]);
            }
            logger.LogDebug(Consts.LOG_ID, str);

            return result;
        }

        public static Dictionary<int, byte> ParseDevQualities(SphinxPacket packet)
        {
            var result = new Dictionary<int, byte>();

            for (var i = 0; i < packet.UserData.Count; i += 4)
            {
                var state = GetInt32(packet, i);
                if (state == -1) // прекращение обработки при обнаружении -1
                    break;

                // Same word layout as ParseDevStates, but the value is the whole low byte; e.g.
                // 0x000005C8 gives device 5, quality 200.
                result.Add((int)((state & 0xFFFFFF00) >> 8), (byte)(state & 0x000000FF));
            }

            return result;
        }

        internal static bool IsNeedWrite(User user, SphinxAp baseDevice)
        {
            Level lvl;
            // A user with level -1 and at least one card counts for every device. Otherwise the
            // user counts when any of the user's levels known to SprParser lists this device's
            // CoreId among its access points.
            var spr = SprParser.Get();

            // определяем пользователя который не привязан к карте доступа
            if (user.LevelList.Any(x => x == -1) && user.Cards.Count > 0)
                return true;

            return user.LevelList.Any(x => spr.IntellectLevels.TryGetValue(x, out lvl) && lvl.AccessPoints.Any(y => y.Id == baseDevice.CoreId));
        }

        internal static bool IsNeedWrite(ILogger logger, User user, IEnumerable<SphinxAp> baseDevices)
        {
            // Users without cards, blocked users, users past Expired and users before Begin are
            // skipped; a null or MinValue date means no limit.
            UInt16 dummy;
            // отсекаем заблокированных, не активированных( или скоро будут активированны)
            if (user.Cards.Count == 0
                || user.IsBlocked
                || (user.Expired != null && user.Expired != DateTime.MinValue && user.Expired < DateTime.Now)
                || (user.Begin != null && user.Begin != DateTime.MinValue && user.Begin > DateTime.Now))
                return false;
            // отсекаем гостевое подразделение
            try
            {
                // The guest department id is read on every call, and any failure while reading it
                // skips only this check.
                var cfg = new SphinxRegistry("GuestDepartment", logger);
                if (user.ParentId == cfg.Value)
                {
                    return false;
                }
            }
            catch { }

            // отсекаем карты с пустыми номерами кампусом/карт
            if (!UInt16.TryParse(user.Cards[0].Facility, out dummy)
                || !UInt16.TryParse(user.Cards[0].Code, out dummy))
                return false;

            // Reached only when the first card's Facility and Code both parsed as 0..65535.
            // Returns true as soon as one device needs the user, and false for an empty device
            // list.
            foreach (var device in baseDevices)
            {
                if (IsNeedWrite(user, device))
                {
                    return true;
                }
            }

            return false;
        }

        internal static void SetCastleId(string obj, string id, int castleID)
        {
            // Builds an update message for the object with an empty field set and adds castle_id
            // to it.
            var m = CoreMessageHelper.GetUpdateObjectMessage(obj, id, new Dictionary<string, object>());
            m.SetParam("castle_id", castleID);
        }

        internal static void SetIdUser(this User user, int castleID)
        {
            // The same for a PERSON object keyed by the user's Id.
            var m = CoreMessageHelper.GetUpdateObjectMessage("PERSON", user.Id, new Dictionary<string, object>());
            m.SetParam("castle_id", castleID);

        }
        internal static void SetIdTZ(this Timezone tz, int castleID)
        {
            // A null timezone is ignored; otherwise the TIME_ZONE object is keyed by its number.
            if (tz == null)
                return;

            var m = CoreMessageHelper.GetUpdateObjectMessage("TIME_ZONE", tz.Number.ToString(), new Dictionary<string, object>());
            m.SetParam("castle_id", castleID);

        }

        internal static bool TryManyDequeue<T>(this ConcurrentQueue<T> cq, int count, out IList<T> result)
        {
            // Takes up to count items, fewer if the queue runs dry. result is a new list even when
            // nothing was taken, and a count of zero or less returns false.
            result = new List<T>();
            T dummy;
            for (int i = 0; i < count; i++)
            {
                if (cq.TryDequeue(out dummy))
                {
                    result.Add(dummy);
                }
            }

            return result.Count != 0;
        }

        /// <summary>
        /// Методы расширения для получения отображения типа устройств пропуска в RunModule
        /// </summary>
        /// <param name="internalType">Внутреннее отображения типа устройства</param>
        public static string ToDisplayName(this string internalType)
        {
            // Only DOOR, TURNSTILE and GATES have images; any other value, null included, gives an
            // empty string.
            switch (internalType)
            {
                case "DOOR":
                    return "image_sphinx_ap_1";
                case "TURNSTILE":
                    return "image_sphinx_ap_2";
                case "GATES":
                    return "image_sphinx_ap_3";
                default:
                    return string.Empty;
            }
        }
    }
}
