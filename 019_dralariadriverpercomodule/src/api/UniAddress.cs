/*
 * Holds a fixed-length byte address, such as IPv4 or MAC, built from raw bytes, text or an
 * IPAddress. It compares addresses byte by byte or under a subnet mask, and formats them with a
 * chosen number format and separator.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

namespace dralaria.driver.perco.module.api
{
    internal class UniAddress : IEquatable<UniAddress?>
    {
        internal const string DEF_IP_SEPARATOR = ".";
        internal const string DEF_IP_FORAMT = "d";
        internal const string DEF_MAC_SEPARATOR = ":";
        internal const string DEF_MAC_FORAMT = "X";

        private const string REGEX = @"([0-9a-fA-F]{1,})";

        /// <summary>
        /// Each access builds a new instance, so None and BroadCast are never shared objects.
        /// </summary>
        internal static UniAddress None => new();

        internal static UniAddress BroadCast => new(new byte[] { 0xff, 0xff, 0xff, 0xff }, 0, 4);

        internal byte Lenght { get; private set; }

        internal ReadOnlyCollection<byte> Address { get; private set; }


        private UniAddress()
        {
            Address = new ReadOnlyCollection<byte>(Array.Empty<byte>());
        }

        /// <summary>
        /// Lenght keeps the requested length even when data holds fewer bytes than offset plus
        /// lenght, so Address.Count can be smaller.
        /// </summary>
        internal UniAddress(IEnumerable<byte> data, int offset, int lenght)
        {
            Lenght = (byte)lenght;
            Address = new ReadOnlyCollection<byte>(data.Skip(offset).Take(lenght).ToList());
        }

        /// <summary>
        /// Only the bytes are compared. Lenght plays no part.
        /// </summary>
        public bool Equals(UniAddress? other)
        {
            if (other == null) return false;

            return Address.SequenceEqual(other.Address);
        }

        /// <summary>
        /// Returns false when this address, address and mask differ in byte count, for example IPv4
        /// against IPv6.
        /// </summary>
        internal bool EqualsSubNet(IPAddress address, IPAddress mask)
        {
            var second = address.GetAddressBytes();
            var maskBytes = mask.GetAddressBytes();

            return Address.Count == second.Length && Address.Count == maskBytes.Length
                && Address
                    .Select((x, index) => (x & maskBytes[index]))
                    .SequenceEqual(second.Select((x, index) => (x & maskBytes[index])));
        }

        internal static bool EqualsSubNet(IPAddress address1, IPAddress address2, IPAddress? mask)
        {
            if (mask == null) mask = new IPAddress(new byte[] { 0xff, 0xff, 0xff, 0x00 });

            var second = address2.GetAddressBytes();
            var maskBytes = mask.GetAddressBytes();

            return address1.GetAddressBytes().Length == second.Length
                && address1.GetAddressBytes().Length == maskBytes.Length
                && address1.GetAddressBytes()
                    .Select((x, index) => (x & maskBytes[index]))
                    .SequenceEqual(second.Select((x, index) => (x & maskBytes[index])));
        }

        /// <summary>
        /// Takes the first lenght hex runs and drops any that fail to parse as a byte. For example,
        /// "1FF" overflows a byte and is dropped.
        /// </summary>
        internal static UniAddress? Parse(string str, int lenght, NumberStyles numberStyles = NumberStyles.HexNumber)
        {

            var collection = Regex.Matches(str, REGEX);
            var list = new List<byte>();
            for (var i = 0; i < (collection.Count) && i < lenght; ++i)
            {
                if (byte.TryParse(collection[i].Value, numberStyles, null, out var result))
                    list.Add(result);
            }
            // Pads with leading zeros: "1A:2B" at length 4 gives 00 00 1A 2B.
            list.InsertRange(0, new byte[lenght - list.Count]);

            return new UniAddress(list, 0, lenght);
        }

        internal static UniAddress? Parse(IPAddress? addr)
        {
            if (addr == null) return null;

            // Always takes the first four bytes, so only IPv4 fits fully.
            return new UniAddress(addr.GetAddressBytes(), 0, 4);
        }

        public override string ToString()
        {
            // Writes each byte in decimal followed by a space, so the result ends with a trailing
            // space.
            return string.Concat(Address.Select(x => (x.ToString() + " ")));
        }

        public string ToString(string format, string separator)
        {
            // Aggregate throws on an empty Address. The "X" format adds no padding, so 0x0A prints
            // as "A".
            return Address.Select(x => x.ToString(format)).Aggregate((x, y) => (x + separator + y));
        }
    }
}
