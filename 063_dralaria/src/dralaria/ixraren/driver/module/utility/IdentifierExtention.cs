/*
 * Turns a card identifier into a hexadecimal code string. The first method switches on the
 * identifier's concrete generic type and sends it to the matching overload. Smart card and touch
 * memory overloads parse part of the stored text as a decimal number and write it back in
 * uppercase hex. Wiegand uses its own code method. Any failure gives an empty string.
 */
using Microsoft.Extensions.Hosting;

namespace dralaria.ixraren.driver.module.utility
{
    using Identifier = boilerplate.data.model.IIdentifier;
    using SmartCard = boilerplate.data.model.SmartCard;
    using TouchMemory = boilerplate.data.model.TouchMemory;
    using Wiegand = boilerplate.data.model.Wiegand;

    internal static class IdentifierExtention
    {
        internal static string GetHexCode(this Identifier identifier)
        {
            // Type patterns never match null, so a null identifier, like any unhandled identifier
            // type, falls through to the discard arm and yields an empty string.
            return identifier switch
            {
                boilerplate.data.model.Identifier<SmartCard> sc => sc.GetHexCode(),
                boilerplate.data.model.Identifier<Wiegand> wg => wg.GetHexCode(),
                boilerplate.data.model.Identifier<TouchMemory> tmm => tmm.GetHexCode(),
                _ => string.Empty
            };
        }

        internal static string GetHexCode(this boilerplate.data.model.Identifier<SmartCard> identifier)
        {
            // The card text is read as a decimal unsigned number, so "255" becomes "FF".
            // Non-numeric, negative or overflowing text returns empty.
            if (ulong.TryParse(identifier.Id.Card, out ulong code))
                return code.ToString("X");

            return string.Empty;
        }

        internal static string GetHexCode(this boilerplate.data.model.Identifier<Wiegand> identifier)
        {
            return identifier.Id.GetCode();
        }

        internal static string GetHexCode(this boilerplate.data.model.Identifier<TouchMemory> identifier)
        {
            // Only 16-character ids are accepted.
            if (identifier.Id.Id.Length != 16)
                return string.Empty;

            string code = identifier.Id.Id;
            // For a 16-character id this keeps characters 8 to 13, which is six characters. They
            // are parsed as decimal, so "000123" gives 123, rendered as "7B".
            string subcode = code[8..^2];  // Last byte is CRC
            if (ulong.TryParse(subcode, out ulong result))
                return result.ToString("X");

            return string.Empty;
        }
    }
}
