/*
 * Reads and writes the 8-byte configuration block of an SKK indicator. TryParse takes the shared
 * header from bytes 0–5, the check time from byte 6 and two flags from bits of byte 7. GetRaw
 * rebuilds the same layout, packing the flags back into one byte through Config. ToString and
 * PrintMembers produce a record-style text.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

using System;
using System.Collections.Generic;
using System.Text;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Представляет собой указатель СКК
/// </summary>
public record RubezhSuSkkb : RubezhSu
{
    /// <summary>
    /// Время записи и проверки РС "Поток"
    /// </summary>
    public required byte CheckTime { get; init; }

    /// <summary>
    /// Включены ли проверки регистратора событий РС "Поток"
    /// </summary>
    public required bool CheckEventReg { get; init; }

    /// <summary>
    /// Отключать ли звук
    /// </summary>
    public required bool SoundDisable { get; init; }

    /// <summary>
    /// Bit 0 holds CheckEventReg and bit 1 holds SoundDisable. For example, both true gives 0b11 =
    /// 3, and only SoundDisable gives 2.
    /// </summary>
    internal byte Config => (byte)((CheckEventReg ? 1 : 0) | (SoundDisable ? 1 << 1 : 0));

    /// <inheritdoc/>
    public RubezhSuSkkb() { }

    /// <inheritdoc cref="RubezhSu(byte[])" />
    protected RubezhSuSkkb(byte[] data) : base(data)
    { }

    /// <summary>
    /// Пытается десериализовать данные
    /// </summary>
    /// <param name="data">Данные переписки с МКДК</param>
    /// <param name="dto">Результат десериализации</param>
    /// <returns></returns>
    public static bool TryParse(byte[] data, out RubezhSuSkkb dto)
    {
        // Byte 7 is the last one read, so fewer than 8 bytes returns false with dto null. Extra
        // bytes are ignored.
        if (data.Length < 8)
        {
            dto = null!;
            return false;
        }

        // Only bits 0 and 1 of this byte are kept. For example, 0x06 gives CheckEventReg false and
        // SoundDisable true, and GetRaw then writes 0x02, so bits 2–7 do not survive a
        // parse-and-serialize round trip.
        byte cfg = data[7];
        dto = new RubezhSuSkkb(data)
        {
            HardwareType = data[0],
            Serial = RubezhBitConverter.ToUInt16(data, 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            CheckTime = data[6],
            CheckEventReg = (cfg & 0b01) == 0b01,
            SoundDisable = ((cfg >> 1) & 0b01) == 0b01,
        };
        return true;
    }

    /// <inheritdoc/>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> result = new(8)
        {
            HardwareType
        };
        result.AddRange(RubezhBitConverter.GetBytes(Serial));
        result.Add(Version);
        result.Add(Subversion);
        result.Add(HardwareFlags);
        result.Add(CheckTime);
        result.Add(Config);
        return result;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("RubezhSuSkkb");
        builder.Append(" { ");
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
        // Base members are printed first, with a comma only when the base wrote any. This method
        // always returns true.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(CheckTime));
        builder.Append(" = ");
        builder.Append(CheckTime.ToString());
        builder.Append(", ");
        builder.Append(nameof(CheckEventReg));
        builder.Append(" = ");
        builder.Append(CheckEventReg.ToString());
        builder.Append(", ");
        builder.Append(nameof(SoundDisable));
        builder.Append(" = ");
        builder.Append(SoundDisable.ToString());
        return true;
    }
}
