/*
 * Builds the payload of database request packets sent with command 0x85. Each subclass constructor
 * fills _data once through one of the helpers here, and Serialize and Lenght then read that same
 * sequence. Every payload starts with ReqType followed by an object id, both written by
 * ProtocolUtils.ToByteArray with its flag set; the helpers differ in what follows: a user and card
 * record, a day of time intervals, a second id, or nothing. PktDbModify builds user records and a
 * fixed rule record, and UserException reports card text that does not fit a 16-bit number.
 */
using RunModule.BitUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.brivirio.module.services;

namespace RunModule.DeviceProtocol
{
    abstract class PktDb : ISphinxRequestData, ISerializable<IEnumerable<byte>>, IPacketType
    {
        public byte Command { get { return CMND; } }
        /// <summary>
        /// Counts by enumerating _data, and is 0 until a subclass has set it.
        /// </summary>
        public int Lenght { get { return _data == null ? 0 : _data.Count(); } }
        public PacketType Type { get { return PacketType.Request; } }
        public int ReqType { get; protected set; }
        protected IEnumerable<byte> _data;
        private const string FULL_ACCESS = "DRAREREXFullAccess";
        internal const byte CMND = 0x85;

        internal const int PWRDX_MAIN_RULE = 15;
        internal const int PWRDX_HOLIDAY = 14;
        internal const int PWRDX_MODE = 13;
        internal const int PWRDX_DECREE = 12;
        internal const int RULE_MODIFY = 10;

        internal PktDb(int reqType)
        {
            ReqType = reqType;
        }

        /// <summary>
        /// Returns _data itself, which is null if a subclass never set it.
        /// </summary>
        public IEnumerable<byte> Serialize()
        {
            return _data;
        }

        /// <summary>
        /// Uses only the first card of the user; with no cards First throws. Card code and facility
        /// must parse as 0 to 65535, otherwise a UserException carries the bad text and the user
        /// id. The id written after ReqType is castleId, or parentId when castleId is 0.
        /// </summary>
        protected IEnumerable<byte> getUserData(User user, byte wiegandTypeByte, bool includeDay, int parentId, int castleId = 0)
        {
            ushort facility_code;
            ushort code;

            var user_card = user.Cards.First();

            if (!ushort.TryParse(user_card.Code, out code))
            {
                user_card = user.Cards.First();
                throw new UserException(user_card.Code, user.Id);
            }
            user_card = user.Cards.First();
            if (!ushort.TryParse(user_card.Facility, out facility_code))
            {
                user_card = user.Cards.First();
                throw new UserException(user_card.Facility, user.Id);
            }

            var result = new List<byte>();

            result.AddRange(ProtocolUtils.ToByteArray(ReqType, true));
            if (castleId == 0)
            {
                result.AddRange(ProtocolUtils.ToByteArray(parentId, true));
            }
            else
            {
                result.AddRange(ProtocolUtils.ToByteArray(castleId, true));
            }

            // Null-terminated ASCII text with the user id, the facility padded to three digits and
            // the code to five: id "12", facility 42 and code 1234 give "DRAREREX12|(042)01234|"
            // and a zero byte.
            result.AddRange(System.Text.Encoding.ASCII.GetBytes(
                string.Format("DRAREREX{0}|({1:D3}){2:D5}|\0", user.Id, facility_code, code)));

            // The norrinix_wtype user parameter overrides the given Wiegand type: w26 becomes 24 and
            // w34 becomes 32.
            var wieg_type = wiegandTypeByte;
            switch (user.ExtendedParams["norrinix_wtype"])
            {
                case "w26":
                    wieg_type = 24;
                    break;
                case "w34":
                    wieg_type = 32;
                    break;
                default:
                    break;
            }

            // After the type byte come the facility (two bytes only for type 32, else its low
            // byte), two code bytes and 7 minus type/8 zero bytes, so types 24 and 32 both give 7
            // bytes after the type byte: 1+2+4 and 2+2+3. Types above 63 make the repeat count
            // negative and Enumerable.Repeat throws.
            result.Add(wieg_type);
            result.AddRange(wieg_type == 32 ?
                ProtocolUtils.ToByteArray(facility_code, true) :
                new byte[] { (byte)(facility_code & 0xFF) });
            result.AddRange(ProtocolUtils.ToByteArray(code, true));
            result.AddRange(Enumerable.Repeat((byte)0, 7 - wieg_type / 8));

            // No expiry is sent as seven zero bytes; otherwise the year comes as two bytes in
            // BitConverter's order reversed, which on little-endian machines puts the high byte
            // first, then month, day, hour, minute and second, again seven bytes.
            if (user.Expired == null || user.Expired == DateTime.MinValue)
                result.AddRange(Enumerable.Repeat((byte)0, 7));
            else
            {
                // Without includeDay the expiry moves one day later, so an expiry at 00:00:00 of
                // one day is sent as 00:00:00 of the next.
                var expTime = includeDay ? user.Expired.Value : user.Expired.Value.AddDays(1); // to 00:00:00
                result.AddRange(BitConverter.GetBytes((ushort)expTime.Year).Reverse());
                result.AddRange(new[] { (byte)expTime.Month, (byte)expTime.Day, (byte)expTime.Hour, (byte)expTime.Minute, (byte)expTime.Second });
            }

            return result;
        }

        /// <summary>
        /// After ReqType, castleid, the day byte and eight zero bytes comes an entry count, then
        /// entries of a device number and the begin and end minute of the day, each minute written
        /// as a 16-bit value.
        /// </summary>
        protected IEnumerable<byte> getRuleModifyData(int castleid,
                                                      byte day,
                                                      List<Interval> intervals,
                                                      bool bidirection)
        {
            var data = new List<byte>(ProtocolUtils.ToByteArray(ReqType, true));
            data.AddRange(ProtocolUtils.ToByteArray(castleid, true));

            data.Add(day);
            data.AddRange(new byte[8]);

            var isEntry = true;

            if (intervals == null)
            {
                // A null list sends two entries, devices 1 and 2, both from minute 0 to 1439,
                // which is 00:00 to 23:59.
                data.AddRange(ProtocolUtils.ToByteArray(2, true));
                for (byte i = 1; i <= 2; i++)
                {
                    data.Add(i); // device number
                    data.AddRange(ProtocolUtils.ToByteArray((ushort)0, true));
                    data.AddRange(ProtocolUtils.ToByteArray((ushort)1439, true));
                }
                return data;
            }

            // Alternating entries need an even count of at least two; with 3 intervals bidirection
            // is dropped and the count written is 6.
            if (intervals.Count < 2 || intervals.Count % 2 > 0) bidirection = false;

            data.AddRange(ProtocolUtils.ToByteArray(bidirection ? intervals.Count : intervals.Count * 2, true));

            intervals.ForEach(x =>
            {
                // A null interval is written with fixed byte pairs in place of its begin and end.
                var begin = x != null
                    ? ProtocolUtils.ToByteArray((ushort)ProtocolUtils.GetIntMinuts(x.BeginTime.TimeOfDay), true)
                    : new byte[] { 01, 00 }; // 00:00
                var end = x != null
                    ? ProtocolUtils.ToByteArray((ushort)ProtocolUtils.GetIntMinuts(x.EndTime.TimeOfDay), true)
                    : new byte[] { 00, 00 }; // 00:00 ,на следующий день

                // Bidirectional entries alternate device 1 and 2 across intervals, so each
                // interval covers one device; otherwise every interval is written twice, once per
                // device.
                if (bidirection)
                {
                    data.Add((byte)(isEntry ? 1 : 2));
                    data.AddRange(begin);
                    data.AddRange(end);
                    isEntry = !isEntry;
                }
                else for (byte i = 1; i <= 2; i++)
                    {
                        data.Add(i);
                        data.AddRange(begin);
                        data.AddRange(end);
                    }
            });

            return data;
        }

        /// <summary>
        /// Payload is ReqType and the two ids in the given order.
        /// </summary>
        protected IEnumerable<byte> getBindData(int firstId, int secondId)
        {
            var data = new List<byte>(ProtocolUtils.ToByteArray(ReqType, true));
            data.AddRange(ProtocolUtils.ToByteArray(firstId, true));
            data.AddRange(ProtocolUtils.ToByteArray(secondId, true));
            return data;
        }

        protected IEnumerable<byte> removeObj(int castleId)
        {
            var data = new List<byte>(ProtocolUtils.ToByteArray(ReqType, true));
            data.AddRange(ProtocolUtils.ToByteArray(castleId, true));
            return data;
        }
    }

    /// <summary>
    /// User records use the caller's request type with parentId -1, so castleId is the id written
    /// unless it is 0; rule records always use RT_RULE_MODIFY.
    /// </summary>
    class PktDbModify : PktDb
    {
        internal const byte RT_DEP_MODIFY = 0x03;
        internal const byte RT_EMP_MODIFY = 0x06;
        internal const byte RT_RULE_MODIFY = 0x09;
        internal const byte RT_RULE_DAY_MODIFY = 0x0A;
        internal PktDbModify(int reqType, User user, byte wiegandTypeByte, bool includeDay, int castleId)
            : base(reqType)
        {
            _data = getUserData(user, wiegandTypeByte, includeDay, -1, castleId);
        }

        internal PktDbModify(int norrinixId, string nameRule = "", int doubleReadAction = 0)
            : base(RT_RULE_MODIFY)
        {
            _data = getRuleData(norrinixId, nameRule, doubleReadAction);
        }

        /// <summary>
        /// Writes ReqType, the id, the values 14 and 7, two fixed four-byte blocks and
        /// doubleReadAction, each int through ProtocolUtils.ToByteArray with its flag set.
        /// </summary>
        private IEnumerable<byte> getRuleData(int norrinixId, string nameRule, int doubleReadAction)
        {
            var result = new List<byte>(ProtocolUtils.ToByteArray(ReqType, true));

            result.AddRange(ProtocolUtils.ToByteArray(norrinixId, true));

            result.AddRange(ProtocolUtils.ToByteArray(14, true));
            result.AddRange(ProtocolUtils.ToByteArray(7, true));

            // user access
            result.AddRange(new byte[] { 0x07, 0xDA, 0x01, 0x04 });

            // apb, disarm, obar rules
            result.AddRange(new byte[] { 0x07, 0xF8, 0x01, 0x01 });

            // process rule (doubleReadAction)
            result.AddRange(ProtocolUtils.ToByteArray(doubleReadAction, true));
            return result;
        }
    }

    class UserException : Exception
    {
        internal string Id { get; private set; }
        internal string IncorrectData { get; private set; }

        internal UserException(string incorectData, string id)
            : base(norrinix_run.Properties.Resources.IncorrectUser)
        {
            Id = id;
            IncorrectData = incorectData;
        }

        /// <summary>
        /// Replaces the default text, so the result holds the resource text, the id and the bad
        /// data but no stack trace.
        /// </summary>
        public override string ToString()
        {
            return norrinix_run.Properties.Resources.UserError + " ID: " + Id + " Incorrect data: " + IncorrectData;
        }
    }
}
