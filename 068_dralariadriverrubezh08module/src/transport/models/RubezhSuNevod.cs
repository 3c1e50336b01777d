/*
 * Reads and writes the 13-byte configuration block of a Nevod device. TryParse checks the length
 * and copies each byte to a property, and GetRaw writes the same properties back in the same
 * order. A parsed object serialized again therefore yields the first 13 bytes it was parsed from,
 * as long as RubezhBitConverter's ToUInt16 and GetBytes mirror each other. ToString and
 * PrintMembers build a record-style text, with the base type printing its own members first.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

using System;
using System.Collections.Generic;
using System.Text;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Представляет собой УУО-Ш "Невод"
/// </summary>
public record RubezhSuNevod : RubezhSu
{
    /// <summary>
    /// Тип "Невод"
    /// </summary>
    public required byte NevodType { get; init; }

    /// <summary>
    /// Коэффициент масштабирования канала 1
    /// </summary>
    public required byte Channel1Scale { get; init; }

    /// <summary>
    /// Коэффициент масштабирования канала 2
    /// </summary>
    public required byte Channel2Scale { get; init; }

    /// <summary>
    /// Коэффициент масштабирования канала 3
    /// </summary>
    public required byte Channel3Scale { get; init; }

    /// <summary>
    /// Коэффициент масштабирования канала 4
    /// </summary>
    public required byte Channel4Scale { get; init; }

    /// <summary>
    /// Коэффициент масштабирования канала 5
    /// </summary>
    public required byte Channel5Scale { get; init; }

    /// <summary>
    /// Коэффициент масштабирования канала 6
    /// </summary>
    public required byte Channel6Scale { get; init; }

    /// <inheritdoc/>
    public RubezhSuNevod() { }

    /// <inheritdoc cref="RubezhSu(byte[])" />
    protected RubezhSuNevod(byte[] data) : base(data)
    { }

    /// <summary>
    /// Пытается десериализовать данные
    /// </summary>
    /// <param name="data">Данные переписки с МКДК</param>
    /// <param name="dto">Результат десериализации</param>
    /// <returns></returns>
    public static bool TryParse(byte[] data, out RubezhSuNevod dto)
    {
        // Thirteen is the highest offset read (12) plus one. Shorter input returns false with dto
        // set to null, while longer input is accepted and bytes from offset 13 on are ignored.
        if (data.Length < 13)
        {
            dto = null!;
            return false;
        }

        // The object initializer runs after the protected constructor, so the header values
        // assigned here take effect after whatever base(data) sets. Offsets 1 and 2 hold Serial,
        // and every other field is one byte.
        dto = new RubezhSuNevod(data)
        {
            HardwareType = data[0],
            Serial = RubezhBitConverter.ToUInt16(data, 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            NevodType = data[6],
            Channel1Scale = data[7],
            Channel2Scale = data[8],
            Channel3Scale = data[9],
            Channel4Scale = data[10],
            Channel5Scale = data[11],
            Channel6Scale = data[12],
        };
        return true;
    }

    /// <inheritdoc/>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // Capacity 13 matches the parsed length. The order of the Add calls is the wire layout and
        // must stay in step with the offsets in TryParse.
        List<byte> result = new(13)
        {
            HardwareType
        };
        result.AddRange(RubezhBitConverter.GetBytes(Serial));
        result.Add(Version);
        result.Add(Subversion);
        result.Add(HardwareFlags);
        result.Add(NevodType);
        result.Add(Channel1Scale);
        result.Add(Channel2Scale);
        result.Add(Channel3Scale);
        result.Add(Channel4Scale);
        result.Add(Channel5Scale);
        result.Add(Channel6Scale);
        return result;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("RubezhSuNevod");
        builder.Append(" { ");
        // PrintMembers returns true, so a space goes before the closing brace, giving for example
        // RubezhSuNevod { ..., NevodType = 2, Channel1Scale = 10, ... }.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, and the separator is written only if the base wrote something,
        // so the text never starts with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(NevodType));
        builder.Append(" = ");
        builder.Append(NevodType.ToString());
        builder.Append(", ");
        builder.Append(nameof(Channel1Scale));
        builder.Append(" = ");
        builder.Append(Channel1Scale.ToString());
        builder.Append(", ");
        builder.Append(nameof(Channel2Scale));
        builder.Append(" = ");
        builder.Append(Channel2Scale.ToString());
        builder.Append(", ");
        builder.Append(nameof(Channel3Scale));
        builder.Append(" = ");
        builder.Append(Channel3Scale.ToString());
        builder.Append(", ");
        builder.Append(nameof(Channel4Scale));
        builder.Append(" = ");
        builder.Append(Channel4Scale.ToString());
        builder.Append(", ");
        builder.Append(nameof(Channel5Scale));
        builder.Append(" = ");
        builder.Append(Channel5Scale.ToString());
        builder.Append(", ");
        builder.Append(nameof(Channel6Scale));
        builder.Append(" = ");
        builder.Append(Channel6Scale.ToString());
        // This is always true, since this type always writes its seven members.
        return true;
    }
}
