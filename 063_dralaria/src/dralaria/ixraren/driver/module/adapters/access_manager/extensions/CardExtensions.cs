/*
 * Translates card identifiers between hex code strings, the domain Wiegand, SmartCard and
 * TouchMemory types, and the access-manager IdentifierDescriptor. The Parse methods read a hex
 * code and split or re-encode it into domain fields, throwing FormatException on text that does
 * not parse. The Create methods go the other way: they pick the IdentifierType, rebuild a hex
 * code, copy the name, uid and flags, and append the given access levels and properties. Convert
 * dispatches on the runtime identifier type and attaches empty collections.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.extensions;

static class CardExtensions
{
    internal static Wiegand ParseWiegand26(this string hex)
    {
        // NumberStyles.HexNumber accepts bare hex digits with surrounding whitespace, but no 0x
        // prefix; more than eight significant digits overflow uint and also end in
        // FormatException.
        if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out uint uid))
        {
            throw new FormatException("Invalid card identifier code: " + hex);
        }

        // The facility code is bits 16 to 23 and the card number bits 0 to 15; anything above bit
        // 23 is dropped. Example: "1A2B3C" gives facility 0x1A (26) and card 0x2B3C (11068).
        uint facilityCode = (uid >> 16) & 0xFF;
        uint cardNumber = uid & 0xFFFF;

        return new Wiegand(facilityCode, cardNumber, 26);
    }

    internal static Wiegand ParseWiegand32(this string hex)
    {
        if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out uint uid))
        {
            throw new FormatException("Invalid card identifier code: " + hex);
        }

        // For 32-bit codes the facility code takes the full upper 16 bits. Example: "12345678"
        // gives facility 0x1234 and card 0x5678.
        uint facilityCode = (uid >> 16) & 0xFFFF;
        uint cardNumber = uid & 0xFFFF;

        return new Wiegand(facilityCode, cardNumber, 32);
    }

    internal static SmartCard ParseMifare4(this string hex)
    {
        if (!ulong.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out ulong uid))
        {
            throw new FormatException("Invalid card identifier code: " + hex);
        }

        // The uid is stored as decimal text, so CreateSmartCardIdentifierDescriptor must parse it
        // as decimal. Example: "04A1B2" is stored as "303538".
        return new SmartCard(4, uid.ToString(), string.Empty, string.Empty);
    }

    internal static SmartCard ParseMifare7(this string hex)
    {
        if (!ulong.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out ulong uid))
        {
            throw new FormatException("Invalid card identifier code: " + hex);
        }

        return new SmartCard(7, uid.ToString(), string.Empty, string.Empty);
    }

    internal static SmartCard ParseMifare8(this string hex)
    {
        if (!ulong.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out ulong uid))
        {
            throw new FormatException("Invalid card identifier code: " + hex);
        }

        return new SmartCard(8, uid.ToString(), string.Empty, string.Empty);
    }

    /// <summary>
    /// Wiegand, SmartCard and TouchMemory identifiers map with no access levels or properties. Any
    /// other identifier, such as a picture, yields an empty descriptor rather than an error.
    /// </summary>
    internal static IdentifierDescriptor Convert(this IIdentifier id) => id switch
    {
        Identifier<Wiegand> wiegand => wiegand.CreateWiegandIdentifierDescriptor([], [], []),
        Identifier<SmartCard> mifare => mifare.CreateSmartCardIdentifierDescriptor([], [], []),
        Identifier<TouchMemory> touch => touch.CreateTouchMemoryIdentifierDescriptor([], [], []),
        _ => new IdentifierDescriptor()
    };

    internal static IdentifierDescriptor CreateWiegandIdentifierDescriptor(
        this Identifier<Wiegand> identifier,
        IEnumerable<AccessLevelDescriptor> lvlDesc,
        IEnumerable<AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<PropertyDescriptor> properies)

    {
        // Only a Size of exactly 3 is reported as Wiegand26; any other value becomes Wiegand32.
        var itype = identifier.Id.Size != 3 ? IdentifierType.Wiegand32 : IdentifierType.Wiegand26;
        // The code is the facility in unpadded hex followed by the card number padded to four hex
        // digits. Example: facility 26 and card 11068 give "1A2B3C", which ParseWiegand26 reads
        // back to the same two values.
        return new IdentifierDescriptor()
        {
            Id = identifier.Uid,
            Name = identifier.Name,
            Blocked = new BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new BoolValue { BoolValue_ = identifier.AntiPassBack },
            Identifier = new()
            {
                Type = (int)itype,
                Code = $"{identifier.Id.Facility:X}{identifier.Id.Card:X4}",
                Size = identifier.Id.Size,
            },
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properies },
        };
    }

    internal static IdentifierDescriptor CreateSmartCardIdentifierDescriptor(
        this Identifier<SmartCard> identifier,
        IEnumerable<AccessLevelDescriptor> lvlDesc,
        IEnumerable<AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<PropertyDescriptor> properies)
    {
        // Block 4 and 7 map to their own types; every other value, 8 included, is reported as
        // Mifare8.
        var itype = identifier.Id.Block switch
        {
            4 => IdentifierType.Mifare4,
            7 => IdentifierType.Mifare7,
            _ => IdentifierType.Mifare8
        };

        // Card is parsed as decimal text, the form that the ParseMifare methods store. The hex
        // written out below has no leading zeros, so "303538" becomes "4A1B2".
        if (!ulong.TryParse(identifier.Id.Card, out ulong uid))
        {
            throw new FormatException("Invalid card identifier code: " + identifier.Id.Card);
        }

        return new IdentifierDescriptor()
        {
            Id = identifier.Uid,
            Name = identifier.Name,
            Blocked = new BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new BoolValue { BoolValue_ = identifier.AntiPassBack },
            Identifier = new()
            {
                Type = (int)itype,
                Code = uid.ToString("X"),
                Size = identifier.Id.Block,
            },
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properies },
        };
    }

    /// <summary>
    /// The TouchMemory code is passed through unchanged and the size is always 8, whatever the key
    /// holds.
    /// </summary>
    internal static IdentifierDescriptor CreateTouchMemoryIdentifierDescriptor(
        this Identifier<TouchMemory> identifier,
        IEnumerable<AccessLevelDescriptor> lvlDesc,
        IEnumerable<AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<PropertyDescriptor> properies) => new()
    {
        Id = identifier.Uid,
        Name = identifier.Name,
        Blocked = new BoolValue { BoolValue_ = identifier.Blocked },
        AntiPassBack = new BoolValue { BoolValue_ = identifier.AntiPassBack },
        Identifier = new()
        {
            Type = (int)IdentifierType.TouchMemory,
            Code = identifier.Id.Id,
            Size = 8,
        },
        AccessLevels = { lvlDesc },
        InheritedAccessLevels = { inheritedlvlDesc },
        ExtendedParams = { properies },
    };
}
