/*
 * Represents the four-byte header used twice in every frame: cookie, category, box and module.
 * TryParseCategory maps wire category codes onto the enum, and TryParse reads the four bytes at an
 * offset. Enumerating a header yields the same four fields in the same order, which is how PacketR
 * writes headers into outgoing frames; the category byte written is the enum value itself.
 */
using System.Collections;

namespace Transport
{
    internal sealed class HeaderR : IEnumerable<byte>
    {
        /// <summary>
        /// These are enum positions, not wire codes. The codes are mapped in TryParseCategory, and
        /// only Boot (0) and Unit (1) share a value with their code.
        /// </summary>
        internal enum Categories : byte
        {
            Boot = 0,
            Unit = 1,
            RSLine = 2,
            Event = 3,
            ХренЗнаетЧТо = 4,
            Unknown = 5
        }
        internal readonly byte Cookie;
        internal readonly Categories Category;
        internal readonly byte Box;
        internal readonly byte Module;

        private HeaderR(byte cookie, Categories category, byte box, byte module)
        {
            this.Cookie = cookie;
            this.Category = category;
            this.Box = box;
            this.Module = module;
        }

        /// <summary>
        /// A null cookie becomes 0.
        /// </summary>
        internal static HeaderR Create(byte box, byte module, Categories category, byte? cookie) => new HeaderR(cookie ?? 0, category, box, module);


        internal static bool TryParseCategory(byte data, out Categories category)
        {
            // Codes 0 and 1 map to Boot and Unit, 4 through 7 to RSLine, 18 to Event and 254 to
            // ХренЗнаетЧТо. Any other code yields Unknown and false.
            switch (data)
            {
                case 0:
                    {
                        category = Categories.Boot;
                        return true;
                    }
                case 1:
                    {
                        category = Categories.Unit;
                        return true;
                    }
                case 4:
                case 5:
                case 6:
                case 7:
                    {
                        category = Categories.RSLine;
                        return true;
                    }
                case 18:
                    {
                        category = Categories.Event;
                        return true;
                    }
                case 254:
                    {
                        category = Categories.ХренЗнаетЧТо;
                        return true;
                    }
                default:
                    {
                        category = Categories.Unknown;
                        return false;
                    }
            }
        }

        internal static bool TryParse(List<byte> source, int index, out HeaderR header)
        {
            // At least four bytes must remain from index onward.
            if (source.Count - index < 4)
            {
                header = null;
                return false;
            }

            // The result is ignored, so an unrecognised code still produces a header, with
            // category Unknown, instead of a failure.
            TryParseCategory(source[index + 1], out var cat);
            header = new HeaderR(source[index], cat, source[index + 2], source[index + 3]);
            return true;
        }


        public IEnumerator<byte> GetEnumerator()
        {
            yield return this.Cookie;
            yield return (byte)this.Category;
            yield return this.Box;
            yield return this.Module;
        }
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
