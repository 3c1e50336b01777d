/*
 * Converts card identifiers between hex card strings, the Wiegand, SmartCard and TouchMemory
 * models, and the Ixraren.Am protobuf descriptors. The Parse methods turn a hex string into a
 * model object. Convert dispatches an IIdentifier by its runtime type to one of the
 * Create...IdentifierDescriptor methods, which write the type, code and size into an
 * Ixraren.Am.Identifier. Wiegand codes go back out as hex. SmartCard numbers are held as decimal
 * strings in the model and only turned back into hex when a descriptor is built. Pin and photo
 * identifiers get their own descriptor types without access levels or extended params.
 */
using dralaria.boilerplate.data.model;
using Google.Protobuf;

namespace dralaria.lib.am.client.module.access_manager.extensions
{
    /// <summary>
    /// Card related extensions
    /// </summary>
	internal static class CardExtensions
    {
        /// <summary>
        /// Parses Wiegand 26 bit card number from HEX format
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        /// <exception cref="FormatException"></exception>
        internal static Wiegand ParseWiegand26(this string hex)
        {
            // HexNumber accepts only hex digits with surrounding whitespace, so a "0x" prefix, an
            // empty or null string, or more than eight significant digits fails here and becomes a
            // FormatException.
            if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var code))
                throw new FormatException("Invalid card identifier code: " + hex);
                
            // Splits out bits 16 to 23 and the low 16 bits, with 3 passed last: "0A1234" gives
            // 0x0A (10) and 0x1234 (4660). Anything above bit 23 is masked away, so "FF0A1234"
            // gives the same result.
            return new Wiegand((code >> 16) & 0xFF, code & 0xFFFF, 3);
        }

        /// <summary>
        /// Parses Wiegand 32 bit card number from HEX format
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        /// <exception cref="FormatException"></exception>
        internal static Wiegand ParseWiegand32(this string hex)
        {
            if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var code))
                throw new FormatException("Invalid card identifier code: " + hex);
                
            // Here both halves keep 16 bits, with 4 passed last: "12345678" gives 0x1234 and
            // 0x5678, so the whole 32-bit value survives.
            return new Wiegand((code >> 16) & 0xFFFF, code & 0xFFFF, 4);
        }

        /// <summary>
        /// Parses Mifare 4 / 1K / Classic card number
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        /// <exception cref="FormatException"></exception>
        internal static SmartCard ParseMifare4(this string hex)
        {
            if (!ulong.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var code))
                throw new FormatException("Invalid card identifier code: " + hex);

            // The number is stored in decimal, not hex, so "FF" becomes "255".
            // CreateSmartCardIdentifierDescriptor relies on this when it parses the card back as
            // decimal.
            return new SmartCard(4, code.ToString(), string.Empty, string.Empty);
        }

        /// <summary>
        /// Parses Mifare 7 / 1K / DESFire card number
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        /// <exception cref="FormatException"></exception>
        internal static SmartCard ParseMifare7(this string hex)
        {
            if (!ulong.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var code))
                throw new FormatException("Invalid card identifier code: " + hex);

            return new SmartCard(7, code.ToString(), string.Empty, string.Empty);
        }

        /// <summary>
        /// Parses IClass / Prox card number
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        /// <exception cref="FormatException"></exception>
        internal static SmartCard ParseMifare8(this string hex)
        {
            if (!ulong.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var code))
                throw new FormatException("Invalid card identifier code: " + hex);

            return new SmartCard(8, code.ToString(), string.Empty, string.Empty);
        }

        internal static Ixraren.Am.IdentifierDescriptor Convert(this IIdentifier id)
        {
            // Dispatch is by runtime type, passing empty access level and parameter lists. A null
            // id or any other identifier kind, such as a Pin or Picture, falls to the last arm and
            // yields an empty descriptor.
            return id switch
            {
                Identifier<Wiegand> w => w.CreateWiegandIdentifierDescriptor([],[],[]),
                Identifier<SmartCard> s => s.CreateSmartCardIdentifierDescriptor([], [], []),
                Identifier<TouchMemory> t => t.CreateTouchMemoryIdentifierDescriptor([], [], []),
				_ => new()
            };
        }

        internal static Ixraren.Am.IdentifierDescriptor CreateWiegandIdentifierDescriptor(this Identifier<Wiegand> identifier, IEnumerable<Ixraren.Am.AccessLevelDescriptor> lvlDesc,IEnumerable<Ixraren.Am.AccessLevelDescriptor> inheritedlvlDesc,IEnumerable<Ixraren.Am.PropertyDescriptor> properies)
        {
            // Size 3 means the 26 bit format and maps to Wiegand26; every other size maps to Wiegand32.
            var type = identifier.Id.Size == 3 ? Ixraren.Am.IdentifierType.Wiegand26 : Ixraren.Am.IdentifierType.Wiegand32;

            // Protobuf string fields reject null, so a missing Uid or Name is replaced with an
            // empty string.
            var rtn = new Ixraren.Am.IdentifierDescriptor()
            {
                Id = identifier.Uid ?? string.Empty,
                Name = identifier.Name ?? string.Empty,
                Blocked = new Ixraren.Am.BoolValue(){ BoolValue_ = identifier.Blocked },
                AntiPassBack = new Ixraren.Am.BoolValue() { BoolValue_ = identifier.AntiPassBack }
            };

            // Code rebuilds the hex form read by ParseWiegand26 and ParseWiegand32. Facility 10
            // and card 4660 give "A" + "1234" = "A1234". The card part is padded to four digits,
            // so card 5 becomes "0005", while the facility part is not padded.
            rtn.Identifier = new Ixraren.Am.Identifier()
            {
                Type = (int)type,
                Code = identifier.Id.Facility.ToString("X") + identifier.Id.Card.ToString("X4"),
                Size = identifier.Id.Size
            };

            // The caller's sequences are appended to the repeated fields, and empty sequences
            // leave them empty.
            rtn.AccessLevels.Add(lvlDesc);
            rtn.InheritedAccessLevels.Add(inheritedlvlDesc);
            rtn.ExtendedParams.Add(properies);

            return rtn;
        }
        internal static Ixraren.Am.IdentifierDescriptor CreateSmartCardIdentifierDescriptor(this Identifier<SmartCard> identifier, IEnumerable<Ixraren.Am.AccessLevelDescriptor> lvlDesc, IEnumerable<Ixraren.Am.AccessLevelDescriptor> inheritedlvlDesc, IEnumerable<Ixraren.Am.PropertyDescriptor> properies)
        {
            // Blocks 4 and 7 map to their own Mifare types. Any other block, including 8 or an
            // unexpected value, is reported as Mifare8.
            var type = identifier.Id.Block switch
            {
                4 => Ixraren.Am.IdentifierType.Mifare4,
                7 => Ixraren.Am.IdentifierType.Mifare7,
                _ => Ixraren.Am.IdentifierType.Mifare8
            };

            // The model keeps the card as a decimal string, so it is parsed as decimal here. A
            // hex-looking value such as "FF" fails and throws FormatException.
            if(!ulong.TryParse(identifier.Id.Card, out var code))
                throw new FormatException("Invalid card identifier code: " + identifier.Id.Card);
            
            // Code is written back as uppercase hex without leading zeros, so "255" becomes "FF",
            // and a card first parsed from "00FF" does not get its leading zeros back.
            return new Ixraren.Am.IdentifierDescriptor()
            {
                Id = identifier.Uid ?? string.Empty,
                Name = identifier.Name ?? string.Empty,
                Blocked = new Ixraren.Am.BoolValue() { BoolValue_ = identifier.Blocked },
                AntiPassBack = new Ixraren.Am.BoolValue() { BoolValue_ = identifier.AntiPassBack },
                Identifier = new Ixraren.Am.Identifier()
                {
                    Type = (int)type,
                    Code = code.ToString("X"),
                    Size = identifier.Id.Block
                },
                AccessLevels = { lvlDesc },
                InheritedAccessLevels = { inheritedlvlDesc },
                ExtendedParams = { properies }
            };
        }

        internal static Ixraren.Am.IdentifierDescriptor CreateTouchMemoryIdentifierDescriptor(this Identifier<TouchMemory> identifier, IEnumerable<Ixraren.Am.AccessLevelDescriptor> lvlDesc, IEnumerable<Ixraren.Am.AccessLevelDescriptor> inheritedlvlDesc, IEnumerable<Ixraren.Am.PropertyDescriptor> properies)
        {
            // The TouchMemory model carries no size, so the descriptor always reports 8, and its
            // code string is passed through unparsed.
            const int size = 8;
            const int type = (int)Ixraren.Am.IdentifierType.TouchMemory;
            
            return new Ixraren.Am.IdentifierDescriptor()
            {
                Id = identifier.Uid ?? string.Empty,
                Name = identifier.Name ?? string.Empty,
                Blocked = new Ixraren.Am.BoolValue() { BoolValue_ = identifier.Blocked },
                AntiPassBack = new Ixraren.Am.BoolValue() { BoolValue_ = identifier.AntiPassBack },
                Identifier = new Ixraren.Am.Identifier()
                {
                    Type = type,
                    Code = identifier.Id.Id,
                    Size = size
                },
                AccessLevels = { lvlDesc },
                InheritedAccessLevels = { inheritedlvlDesc },
                ExtendedParams = { properies }
            };
        }

        internal static Ixraren.Am.PinCodeDescriptor CreatePinIdentifierDescriptor(this Identifier<Pin> identifier)
        {
            // PIN codes use a separate descriptor holding only id, name and code, with no type,
            // size, access levels or extended params.
            return new Ixraren.Am.PinCodeDescriptor()
            {
                Id = identifier.Uid ?? string.Empty,
                Name = identifier.Name ?? string.Empty,
                Code = identifier.Id.Code
            };
        }

        internal static Ixraren.Am.PhotoDescriptor CreatePhotoIdentifierDescriptor(this Identifier<Picture> identifier, string personId)
        {
            // ByteString.CopyFrom copies the bytes, so the descriptor keeps its own copy apart
            // from the picture resource.
            var span = identifier.Id.Resource.GetBinary();
            return new Ixraren.Am.PhotoDescriptor()
            {
                Id = identifier.Uid ?? string.Empty,
                Name = identifier.Name ?? string.Empty,
                Blob = ByteString.CopyFrom(span),
                PersonId = personId
            };
        }
    }
}
