using JetBrains.Annotations;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Тип компонента АСПТ
/// </summary>
[PublicAPI]
public record RubezhTcoAspt : RubezhTco
{
    /// <summary>
    /// Аспт
    /// </summary>
    public byte AsptConfig { get; init; }

    /// <summary>
    /// Тип ППО
    /// </summary>
    public byte PpoType { get; init; }

    /// <summary>
    /// Серийный номер ППО
    /// </summary>
    public ushort PpoSerial { get; init; }

    /// <summary>
    /// Задержка начала эвакуации
    /// </summary>
    public byte EvacDelay { get; init; }

    /// <summary>
    /// Время запуска
    /// </summary>
    public byte SquibTime { get; init; }

    /// <summary>
    /// Время тушения
    /// </summary>
    public byte ExtignTime { get; init; }

    /// <summary>
    /// Аспт2
    /// </summary>
    public byte AsptConfig2 { get; init; }

    public RubezhTcoAspt() { }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoAspt(byte[] data) : base(data) { }

    /// <summary>
    /// Returns false with a null record when the buffer is shorter than 36 bytes. Longer buffers
    /// are accepted, and bytes past the fields read here are ignored.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhTcoAspt? dto)
    {
        if (data.Length < 36)
        {
            dto = null;
            return false;
        }

        // The base constructor reads the common header. The ASPT fields occupy offsets 20 to 27,
        // and PpoSerial spans 22 and 23.
        dto = new RubezhTcoAspt(data)
        {
            AsptConfig = data[20],
            PpoType = data[21],
            PpoSerial = RubezhBitConverter.ToUInt16(data, 22),
            EvacDelay = data[24],
            SquibTime = data[25],
            ExtignTime = data[26],
            AsptConfig2 = data[27]
        };
        return true;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        // The type-specific part must be written in the same order and at the same offsets that
        // TryParse reads. Reordering any Add breaks the round trip with the panel.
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
        result.Add(AsptConfig);
        result.Add(PpoType);
        result.AddRange(RubezhBitConverter.GetBytes(PpoSerial));
        result.Add(EvacDelay);
        result.Add(SquibTime);
        result.Add(ExtignTime);
        result.Add(AsptConfig2);
        // Seven zero bytes fill offsets 28 to 34, after 8 ASPT bytes at 20 to 27. This keeps
        // AutoResetTime as the final byte of the 36-byte record.
        result.AddRange(Enumerable.Repeat((byte)0, 7));
        result.Add(AutoResetTime);
        return result;
    }
}
