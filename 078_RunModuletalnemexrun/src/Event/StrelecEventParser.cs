/*
 * Turns one 16-byte event record into a StrelecEvent. Parse rejects bad input and decodes the date
 * and time, then builds a type string from a number and a flag bit. It looks that string up in the
 * scheme table to pick one of three field layouts, and where the layout has an address it decodes
 * one. The result is null on rejected input or an impossible date, while a type with no layout
 * still gives an event with an empty StrelecEventData. The only shared state is the static
 * read-only table.
 */
using RunModule.talnemex_run.Communication.Utils;
using System.Collections.Generic;
using System.Linq;

namespace RunModule.talnemex_run.Event
{
    /// <summary>
    /// Парсер эвентов из пришедших данных
    /// </summary>
    static class StrelecEventParser
    {
        /// <summary>
        /// Парсинг эвента
        /// </summary>
        public static StrelecEvent Parse(List<byte> data)
        {
            // Anything other than exactly 16 bytes is refused, and so is a record whose bytes are
            // all 0xFF.
            if (data == null || data.Count != 16 || data.All(b => b == 0xFF)) { return null; }
            var dataExecuter = new DataExecuter(data);
            //Парсинг даты
            if (!tryParseDateTime(dataExecuter, out var dateTime)) { return null; }
            //Парсинг типа
            var type = parseType(dataExecuter);
            // The type string alone decides which layout is read from the remaining bytes.
            var eventData = parseEventData(type, dataExecuter);
            return new StrelecEvent(dateTime, type, eventData);
        }

        /// <summary>
        /// Keys are the decimal event number, optionally followed by "r". Most numbers share a
        /// layout with their "r" twin, but "10"/"10r" and "11"/"11r" differ. Numbers absent from
        /// the table fall to Unknown, exactly like the explicit "23" entry.
        /// </summary>
        static readonly Dictionary<string, StrelecEventData.Schemes> _schemes = new Dictionary<string, StrelecEventData.Schemes>() {
            { "0" , StrelecEventData.Schemes.Scheme2 },
            { "0r", StrelecEventData.Schemes.Scheme2 },
            { "1" , StrelecEventData.Schemes.Scheme2 },
            { "1r", StrelecEventData.Schemes.Scheme2 },
            { "2" , StrelecEventData.Schemes.Scheme2 },
            { "2r", StrelecEventData.Schemes.Scheme2 },
            { "3" , StrelecEventData.Schemes.Scheme2 },
            { "3r", StrelecEventData.Schemes.Scheme2 },
            { "4" , StrelecEventData.Schemes.Scheme2 },
            { "5" , StrelecEventData.Schemes.Scheme3 },
            { "8" , StrelecEventData.Schemes.Scheme1 },
            { "8r", StrelecEventData.Schemes.Scheme1 },
            { "9" , StrelecEventData.Schemes.Scheme1 },
            { "9r", StrelecEventData.Schemes.Scheme1 },
            { "10", StrelecEventData.Schemes.Scheme1 },
            { "10r", StrelecEventData.Schemes.Scheme2 },
            { "11", StrelecEventData.Schemes.Scheme1 },
            { "11r", StrelecEventData.Schemes.Scheme2 },
            { "12", StrelecEventData.Schemes.Scheme1 },
            { "12r", StrelecEventData.Schemes.Scheme1 },
            { "13", StrelecEventData.Schemes.Scheme1 },
            { "14", StrelecEventData.Schemes.Scheme1 },
            { "14r", StrelecEventData.Schemes.Scheme1 },
            { "15", StrelecEventData.Schemes.Scheme1 },
            { "16", StrelecEventData.Schemes.Scheme1 },
            { "23", StrelecEventData.Schemes.Unknown },
            { "24", StrelecEventData.Schemes.Scheme1 },
            { "24r", StrelecEventData.Schemes.Scheme1 },
            { "25", StrelecEventData.Schemes.Scheme1 },
            { "25r", StrelecEventData.Schemes.Scheme1 },
            { "26", StrelecEventData.Schemes.Scheme1 },
            { "26r", StrelecEventData.Schemes.Scheme1 },
            { "27", StrelecEventData.Schemes.Scheme1 },
            { "27r", StrelecEventData.Schemes.Scheme1 },
            { "28", StrelecEventData.Schemes.Scheme1 },
            { "29", StrelecEventData.Schemes.Scheme1 },
            { "29r", StrelecEventData.Schemes.Scheme1 },
            { "30", StrelecEventData.Schemes.Scheme1 },
            { "30r", StrelecEventData.Schemes.Scheme1 },
            { "31", StrelecEventData.Schemes.Scheme1 },
            { "31r", StrelecEventData.Schemes.Scheme1 },
            { "40", StrelecEventData.Schemes.Scheme1 },
            { "40r", StrelecEventData.Schemes.Scheme1 },
            { "42", StrelecEventData.Schemes.Scheme1 },
            { "42r", StrelecEventData.Schemes.Scheme1 },
            { "43", StrelecEventData.Schemes.Scheme1 },
            { "43r", StrelecEventData.Schemes.Scheme1 },
            { "44", StrelecEventData.Schemes.Scheme1 },
            { "44r", StrelecEventData.Schemes.Scheme1 },
            { "45", StrelecEventData.Schemes.Scheme1 },
            { "45r", StrelecEventData.Schemes.Scheme1 },
            { "46", StrelecEventData.Schemes.Scheme1 },
            { "46r", StrelecEventData.Schemes.Scheme1 },
            { "47", StrelecEventData.Schemes.Scheme1 },
            { "47r", StrelecEventData.Schemes.Scheme1 },
            { "48", StrelecEventData.Schemes.Scheme1 },
            { "48r", StrelecEventData.Schemes.Scheme1 },
            { "49", StrelecEventData.Schemes.Scheme1 },
            { "49r", StrelecEventData.Schemes.Scheme1 },
            { "50", StrelecEventData.Schemes.Scheme1 },
            { "50r", StrelecEventData.Schemes.Scheme1 },
            { "56", StrelecEventData.Schemes.Scheme1 },
            { "57", StrelecEventData.Schemes.Scheme1 },
            { "58", StrelecEventData.Schemes.Scheme3 },
            { "58r", StrelecEventData.Schemes.Scheme3 },
            { "59", StrelecEventData.Schemes.Scheme1 },
            { "59r", StrelecEventData.Schemes.Scheme1 },
            { "60", StrelecEventData.Schemes.Scheme1 },
            { "61", StrelecEventData.Schemes.Scheme1 },
            { "62", StrelecEventData.Schemes.Scheme1 },
            { "64", StrelecEventData.Schemes.Scheme1 },
            { "65", StrelecEventData.Schemes.Scheme1 },
            { "65r", StrelecEventData.Schemes.Scheme1 },
            { "72", StrelecEventData.Schemes.Scheme1 },
            { "72r", StrelecEventData.Schemes.Scheme1 },
            { "74", StrelecEventData.Schemes.Scheme2 },
            { "74r", StrelecEventData.Schemes.Scheme2 },
            { "75", StrelecEventData.Schemes.Scheme1 },
            { "75r", StrelecEventData.Schemes.Scheme1 },
            { "76", StrelecEventData.Schemes.Scheme1 },
            { "76r", StrelecEventData.Schemes.Scheme1 },
            { "77", StrelecEventData.Schemes.Scheme1 },
            { "77r", StrelecEventData.Schemes.Scheme1 },
            { "78", StrelecEventData.Schemes.Scheme2 },
            { "78r", StrelecEventData.Schemes.Scheme2 },
            { "88", StrelecEventData.Schemes.Scheme1 },
            { "88r", StrelecEventData.Schemes.Scheme1 },
            { "89", StrelecEventData.Schemes.Scheme3 },
            { "90", StrelecEventData.Schemes.Scheme1 },
            { "91", StrelecEventData.Schemes.Scheme1 },
            { "96", StrelecEventData.Schemes.Scheme1 },
            { "96r", StrelecEventData.Schemes.Scheme1 },
            { "97", StrelecEventData.Schemes.Scheme1 },
            { "97r", StrelecEventData.Schemes.Scheme1 },
            { "98", StrelecEventData.Schemes.Scheme1 },
            { "99", StrelecEventData.Schemes.Scheme1 },
            { "100", StrelecEventData.Schemes.Scheme1 },
            { "101", StrelecEventData.Schemes.Scheme1 },
            { "101r", StrelecEventData.Schemes.Scheme1 },
            { "102", StrelecEventData.Schemes.Scheme1 },
            { "103", StrelecEventData.Schemes.Scheme1 },
            { "103r", StrelecEventData.Schemes.Scheme1 },
            { "104", StrelecEventData.Schemes.Scheme1 },
            { "117", StrelecEventData.Schemes.Scheme1 },

        };

        static bool tryParseDateTime(DataExecuter dataExecuter, out System.DateTime time)
        {
            // The field is added to the current decade taken from the clock: read in 2024, 2024 /
            // 10 * 10 = 2020, so a field of 5 gives 2025.
            var year = (dataExecuter.GetByte(0, 7, 4) + (System.DateTime.Now.Year / 10 * 10));
            // Month and day are stored zero-based, so a field of 0 becomes January or the 1st.
            var mounth = (dataExecuter.GetByte(0, 3, 4) + 1);
            var day = (dataExecuter.GetByte(1, 7, 5) + 1);
            var hour = (dataExecuter.GetByte(1, 2, 5));
            var minute = (dataExecuter.GetByte(2, 5, 6));
            var second = (dataExecuter.GetByte(3, 5, 6));
            try
            {
                // Out-of-range values such as month 13, hour 24 or 31 February make the DateTime
                // constructor throw; the catch turns that into false, and Parse then returns null.
                time = new System.DateTime(year, mounth, day, hour, minute, second);
                return true;
            }
            catch (System.Exception)
            {
                time = default(System.DateTime);
                return false;
            }
        }

        /// <summary>
        /// Парсинг типа из эвента
        /// </summary>
        static string parseType(DataExecuter dataExecuter)
        {
            var isEventRecover = dataExecuter.GetBool(3, 7);
            // Adding a byte to a string gives its decimal text. A byte of 58 with the flag bit set
            // yields "58", and with the flag bit clear it yields "58r", which maps to Scheme3.
            var type = dataExecuter.GetByte(4, 7, 8) + ((isEventRecover) ? string.Empty : "r");
            return type;
        }
        static StrelecEventData parseEventData(string type, DataExecuter dataExecuter)
        {
            // An unlisted type is not an error; it ends in the default branch and an empty
            // StrelecEventData.
            if (!_schemes.TryGetValue(type, out var schemeType))
            {
                schemeType = StrelecEventData.Schemes.Unknown;
            }
            switch (schemeType)
            {
                case StrelecEventData.Schemes.Scheme1: return parseEventDataScheme1(dataExecuter);
                case StrelecEventData.Schemes.Scheme2: return parseEventDataScheme2(dataExecuter);
                case StrelecEventData.Schemes.Scheme3: return parseEventDataScheme3(dataExecuter);
                default: return new StrelecEventData();
            }
        }
        /// <summary>
        /// The mb, partition and number fields are read at the same positions in all three layouts;
        /// this one adds a decoded address.
        /// </summary>
        static StrelecEventData parseEventDataScheme1(DataExecuter dataExecuter)
        {
            var address = parseAddress(dataExecuter);
            var mb = dataExecuter.GetByte(7, 7, 7);
            var partition = dataExecuter.GetShort(7, 0, 9);
            var number = dataExecuter.GetByte(9, 7, 8);
            return new StrelecEventDataScheme1(address, mb, partition, number);
        }
        static StrelecEventData parseEventDataScheme2(DataExecuter dataExecuter)
        {
            // This is the same bit that parseAddress uses to choose physical or logical, here read
            // as the partition-or-zone selector.
            var isPartition = dataExecuter.GetBool(5, 7);
            var userOrZone = dataExecuter.GetShort(5, 6, 15);
            var mb = dataExecuter.GetByte(7, 7, 7);
            var partition = dataExecuter.GetShort(7, 0, 9);
            var number = dataExecuter.GetByte(9, 7, 8);
            return new StrelecEventDataScheme2(isPartition, userOrZone, mb, partition, number);
        }
        /// <summary>
        /// Combines the address of the first layout with a partition flag and user-or-zone value
        /// taken from byte 10 instead of byte 5.
        /// </summary>
        static StrelecEventData parseEventDataScheme3(DataExecuter dataExecuter)
        {
            var address = parseAddress(dataExecuter);
            var mb = dataExecuter.GetByte(7, 7, 7);
            var partition = dataExecuter.GetShort(7, 0, 9);
            var number = dataExecuter.GetByte(9, 7, 8);
            var isPartition = dataExecuter.GetBool(10, 7);
            var userOrZone = dataExecuter.GetShort(10, 6, 15);
            return new StrelecEventDataScheme3(address, mb, partition, number, isPartition, userOrZone);
        }
        static StrelecEventAbstractAddress parseAddress(DataExecuter dataExecuter)
        {
            // Byte 3 is also where the seconds and the type flag are read; the Pro bit is only
            // consulted for physical addresses.
            var isPro = dataExecuter.GetBool(3, 6); // = 1 - Pro Series
            var isPhysical = dataExecuter.GetBool(5, 7); // = 1 - Physical_address, = 0 - Logical_address
            if (isPhysical)
            {
                if (isPro)
                {
                    var lineNumber = dataExecuter.GetByte(5, 6, 3);
                    // The Pro layout yields only a line and a detector number, the detector
                    // widened to short.
                    var detectorAddress = (short)(dataExecuter.GetShort(5, 3, 12));
                    return new StrelecEventPhysicalAddressPro(detectorAddress, lineNumber);
                }
                else
                {
                    // The plain layout splits bytes 5 and 6 into PP, line and detector fields,
                    // each returned as a byte.
                    var detectorAddress = dataExecuter.GetByte(6, 3, 4);
                    var lineAdress = dataExecuter.GetByte(5, 1, 6);
                    var ppAddress = dataExecuter.GetByte(5, 3, 2);
                    return new StrelecEventPhysicalAddress(ppAddress, detectorAddress, lineAdress);
                }
            }
            else
            {
                // Logical addresses ignore the Pro bit and are narrowed to ushort from the integer
                // field.
                var logicalAddress = (ushort)dataExecuter.GetInt(5, 3, 12);
                return new StrelecEventLogicalAddress(logicalAddress);
            }
        }
    }
}
