/*
 * Classifies the text lines a Cortex device sends, parses event lines and turns command response
 * codes into display text. GetMessageType sorts a line into ping, command response, event or
 * unknown. TryParseEvent then pulls numeric fields out of event lines. Both catch every exception
 * and return a fallback instead of throwing.
 */
using dralaria.driver.cortex.module.transport.models;
using Microsoft.Extensions.Localization;
using System;
using System.Linq;

namespace dralaria.driver.cortex.module.transport.extensions;

public static class ClientExtensions
{
    /// <summary>
    /// Returns the message type either a ping, a command response, a device message or unknown if unable to identify
    /// </summary>
    /// <param name="message">The message as received from the device</param>
    public static TransportMessageType GetMessageType(this string message)
    {
        try
        {
            // Trim lets a ping padded with whitespace or a line ending still match; a null message
            // throws here and the catch turns it into Unknown.
            if (message.Trim() == "@") return TransportMessageType.Ping;
            if ((message.Length == 2) && (message[0] == 'E'))
            {
                // Only digits 0 to 5 qualify, so "E3" is a response, while "E7" falls through to
                // the event check and ends as Unknown.
                if (int.TryParse(message[1].ToString(), out var intcr) && (0 <= intcr && intcr <= 5))
                    return TransportMessageType.CommandReponse;
            }
            //An event
            var parts = message.Split(',');
            // Zip pairs each part with its expected prefix, so "Nr=12,E=1130,Z=3,P=1" is a
            // Message; the prefix match is case-sensitive.
            if (parts.Length != 4) return TransportMessageType.Unknown;
            else if (parts.Zip(["Nr", "E", "Z", "P"])
                .All(t => t.Item1.StartsWith(t.Item2) && t.Item1.Contains('=')))
                return TransportMessageType.Message;
        }
        catch (Exception)
        {
            return TransportMessageType.Unknown;
        }
        return TransportMessageType.Unknown;
    }

    /// <summary>
    /// Tries to parse a status event from a device
    /// </summary>
    /// <returns>Null if unable to parse or incorrect format</returns>
    public static TransportEvent? TryParseEvent(this string message)
    {
        try
        {
            var parts = message.Split(',');
            if (parts.Length != 4) return null;
            // Takes the text after the first '=' of the object number, zone and part fields; a
            // field without '=' throws on index 1 and the catch returns null.
            if (int.TryParse(parts[0].Split('=')[1], out var objNumber) && int.TryParse(parts[2].Split('=')[1], out var zone) && int.TryParse(parts[3].Split('=')[1], out var part))
            {
                // Keeps only the first four characters, e.g. "E=1130x" gives "1130"; a shorter
                // value makes Substring throw, so the result is null.
                var eventId = parts[1].Split('=')[1].Substring(0, 4);
                return new TransportEvent(part, objNumber, eventId, zone);
            }
        }
        catch (Exception)
        {
            return null;
        }
        return null;
    }

    public static string GetText(this CommandResponse cr, IStringLocalizer? localizer = null)
    {
        var crString = cr switch
        {
            CommandResponse.Accepted => "cr_accepted",
            CommandResponse.WrongObjectNumber => "cr_wrong_object_number",
            CommandResponse.NoOnlineID => "cr_no_online_id",
            CommandResponse.NoGSMIPModule => "cr_no_module",
            CommandResponse.SyntaxError => "cr_syntax_error",
            CommandResponse.Timeout => "cr_timeout",
            CommandResponse.NoConnection => "cr_no_connection",
            CommandResponse.WrongOutputNumber => "cr_wrong_output_number",
            _ => "cr_unknown"
        };
        // Without a localizer the key itself is returned, e.g. Timeout gives "cr_timeout"; NoSet
        // and unlisted values give "cr_unknown".
        var result = localizer?[crString];
        return result ?? crString;
    }
}
