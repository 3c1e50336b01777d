/*
 * Converts a panic-button component record between fields and its raw byte form. TryParse lets the
 * base constructor read the shared header from the buffer, then takes the configuration from
 * offset 20, the first group from 21 and the second group from 27. GetRaw writes the header back,
 * then these three values with zero padding, ending with AutoResetTime.
 */
using JetBrains.Annotations;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Тип компонента КТС
/// </summary>
[PublicAPI]
public record RubezhTcoPanic : RubezhTco
{
    /// <summary>
    /// Конфигурация КТС
    /// </summary>
    public byte PanicConfig { get; init; }

    /// <summary>
    /// Групп артревога
    /// </summary>
    public byte PanicGroup { get; init; }

    /// <summary>
    /// Группа 2 артревога
    /// </summary>
    public byte PanicGroup2 { get; init; }

    public RubezhTcoPanic() { }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoPanic(byte[] data) : base(data) { }

    /// <summary>
    /// Input shorter than 36 bytes returns false with a null record.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhTcoPanic? dto)
    {
        if (data.Length < 36)
        {
            dto = null;
            return false;
        }

        // Only three bytes are read here; whatever sits at offsets 22 to 26 and 28 onward is
        // dropped.
        dto = new RubezhTcoPanic(data)
        {
            PanicConfig = data[20],
            PanicGroup = data[21],
            PanicGroup2 = data[27]
        };
        return true;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> result = new(36);
        result.AddRange(RubezhBitConverter.GetBytes(Serial));
        result.AddRange(RubezhBitConverter.GetBytes(Id));
        result.Add(Type);
        result.AddRange(RubezhBitConverter.GetNameBytes(Name));
        result.Add(NamePtr);
        result.Add(Flags);
        result.AddRange(RubezhBitConverter.GetNameBytes(RltZoneName));
        result.Add(Group);
        result.Add(HidType);
        result.AddRange(RubezhBitConverter.GetBytes(HidSerial));
        result.Add(HwElement);
        result.Add(PanicConfig);
        result.Add(PanicGroup);
        // Five zero bytes cover offsets 22 to 26, so PanicGroup2 lands at offset 27, where
        // TryParse reads it.
        result.AddRange(Enumerable.Repeat((byte)0, 5));
        result.Add(PanicGroup2);
        // Seven more zeros fill offsets 28 to 34, leaving AutoResetTime as byte 35 of the 36.
        result.AddRange(Enumerable.Repeat((byte)0, 7));
        result.Add(AutoResetTime);
        return result;
    }
}
