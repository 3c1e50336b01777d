/*
 * Defines small value-type records for credential kinds: card numbers with facility codes, PINs,
 * smart cards with keys, and biometric or picture entries backed by a resource.
 */
using System;
using System.Collections.Concurrent;
using System.Text.Json.Serialization;
using System.Xml.Linq;

namespace dralaria.boilerplate.data.model;

public record struct Wiegand(uint Facility,uint Card, int Size)
{
    public string GetCode()
    {
        // Facility takes the upper 16 bits and Card the lower, each cut to 16 bits, then printed
        // as unpadded hex; facility 1 and card 255 give "100FF".
        return((Facility & 0xFFFF) << 16 | (Card & 0xFFFF)).ToString("X");
    }

    public override string ToString() => $"({Facility}) {Card}";

}
public record struct Pin(string Code)
{
    public override string ToString() => Code;
}
public record struct SmartCard(int Block, string Card, string KeyA, string KeyB)
{
    /// <summary>
    /// A null Card prints as an empty string.
    /// </summary>
    public override string ToString() => Card ?? "";
}
public record struct TouchMemory(string Id);
public record struct Unknown(string Data);
public record struct Picture(string Type, IResource Resource)
{
    [Obsolete("Use Resource.GetBase64 and Resource.GetBase64Async instead")]
    [JsonIgnore]
    public string Base64 => Resource?.GetBase64()??"";

    public override string ToString() => "";
}
public record struct Finger(string Id, int Index, [property: JsonIgnore]IResource Resource);
public record struct Palm(string Id, int Index,[property: JsonIgnore] IResource Resource);
public record struct Face(string Id, [property: JsonIgnore] IResource Resource);
