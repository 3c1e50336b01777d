using JetBrains.Annotations;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Тип компонента БУ
/// </summary>
[PublicAPI]
public record RubezhTcoFire : RubezhTco
{
    /// <summary>
    /// Конфигурация БУ
    /// </summary>
    public byte FireConfig { get; init; }

    /// <summary>
    /// Группа БУ
    /// </summary>
    public byte FireGroup { get; init; }

    /// <summary>
    /// Тип вторичного сигнализатора для ПЖА
    /// </summary>
    public byte FHidType { get; init; }

    /// <summary>
    /// Серийный номер вторичного сигнализатора для ПЖА
    /// </summary>
    public ushort FHidSerial { get; init; }

    /// <summary>
    /// Группа для запуска 2-ого элемента
    /// </summary>
    public byte Train2Elem { get; init; }

    /// <summary>
    /// Группа 2-ого элемента
    /// </summary>
    public byte FireGroup2 { get; init; }

    public RubezhTcoFire() { }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoFire(byte[] data) : base(data) { }

    /// <summary>
    /// A buffer shorter than 36 bytes is rejected with a null record. Any extra length is not
    /// checked.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhTcoFire? dto)
    {
        if (data.Length < 36)
        {
            dto = null;
            return false;
        }

        // FHidSerial is a two-byte value at offsets 23 and 24, which is not aligned to an even
        // offset. It is followed by Train2Elem at 25 and FireGroup2 at 26.
        dto = new RubezhTcoFire(data)
        {
            FireConfig = data[20],
            FireGroup = data[21],
            FHidType = data[22],
            FHidSerial = RubezhBitConverter.ToUInt16(data, 23),
            Train2Elem = data[25],
            FireGroup2 = data[26]
        };
        return true;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        // The write order must match the parse offsets so that a parsed record serializes back to
        // the same layout.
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
        result.Add(FireConfig);
        result.Add(FireGroup);
        result.Add(FHidType);
        result.AddRange(RubezhBitConverter.GetBytes(FHidSerial));
        result.Add(Train2Elem);
        result.Add(FireGroup2);
        // Eight zero bytes fill offsets 27 to 34 after the 7 fire fields at 20 to 26. This keeps
        // AutoResetTime at the same final position as in the other component types.
        result.AddRange(Enumerable.Repeat((byte)0, 8));
        result.Add(AutoResetTime);
        return result;
    }
}
