/*
 * Converts a numeric card code into a pair of strings chosen by card type. ConvertCard dispatches
 * on TypeCard: W26 splits the code into an 8-bit field and a 16-bit field, Universal renders the
 * whole value, and Simple keeps only the low 32 bits before rendering. Any other type throws.
 */
using System.Buffers.Binary;

namespace dralaria.driver.perco.module.api.model
{
    internal static class EmployeeExt
    {
        internal const string FULL_CARD = "m";
        internal const string FULL_CARD_HEX = "mh";
        internal const string FORMAT_CARD = "({0}) {1}";

        /// <summary>
        /// Takes bits 16 to 23 and the low 16 bits: 0x12ABCD gives (18, 43981), and bits above 23
        /// are dropped.
        /// </summary>
        internal static Tuple<int, int> GetWiegand26(this ulong card)
        {
            return new Tuple<int, int>((int)((card >> 16) & 0xFF), (int)(card & 0xFFFF));
        }

        internal static Tuple<string, string> FromW26long(this ulong card)
        {
            return Tuple.Create<string, string>(((card >> 16) & 0xFF).ToString(), (card & 0xFFFF).ToString());
        }

        internal static Tuple<string, string> FromSimple(this ulong card, byte format)
        {
            return FromUniversal(card & 0xFFFFFFFF, format);
        }

        /// <summary>
        /// Format 0 tags the value with FULL_CARD and writes it in decimal; any other format tags
        /// it with FULL_CARD_HEX and writes uppercase hex, so 255 becomes "FF".
        /// </summary>
        internal static Tuple<string, string> FromUniversal(this ulong card, byte format)
        {
            if (format == 0)
            {
                return Tuple.Create<string, string>(FULL_CARD, card.ToString());
            }
            else
            {
                return Tuple.Create<string, string>(FULL_CARD_HEX, card.ToString("X"));
            }
        }

        internal static Tuple<string, string> ConvertCard(this ulong card, TypeCard tc, byte format)
        {
            switch (tc)
            {
                case TypeCard.W26:
                    return card.FromW26long();
                case TypeCard.Universal:
                    return card.FromUniversal(format);
                case TypeCard.Simple:
                    return card.FromSimple(format);
                default:
                    throw new Exception();
            }
        }


    }
}
