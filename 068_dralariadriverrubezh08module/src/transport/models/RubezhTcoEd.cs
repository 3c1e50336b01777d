using JetBrains.Annotations;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Тип компонента ЭД
/// </summary>
[PublicAPI]
public record RubezhTcoEd : RubezhTco
{
    /// <summary>
    /// Время автоматической работы
    /// </summary>
    public ushort AutoWorkTime { get; init; }

    /// <summary>
    /// Длительность импульса включения
    /// </summary>
    public byte PulseOn { get; init; }

    /// <summary>
    /// Длительность импульса отключения
    /// </summary>
    public byte PulseOff { get; init; }

    /// <summary>
    /// Группа для управления
    /// </summary>
    public byte ControlGroup { get; init; }

    /// <summary>
    /// Функции ЭД
    /// </summary>
    public byte Function { get; init; }

    /// <summary>
    /// Задержка перехода в тревогу
    /// </summary>
    public byte DelayOnTime { get; init; }

    /// <summary>
    /// Конфигурация ЭД
    /// </summary>
    public byte Config { get; init; }

    /// <summary>
    /// Серийный номер СУ
    /// </summary>
    public ushort SuSerial { get; init; }

    /// <summary>
    /// Идентификатор СУ
    /// </summary>
    public ushort SuId { get; init; }

    /// <summary>
    /// Время контроля
    /// </summary>
    public byte CheckTime { get; init; }

    public RubezhTcoEd() { }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoEd(byte[] data) : base(data) { }

    /// <summary>
    /// Uses the same 36-byte minimum as the other component types. Shorter input yields false and a
    /// null record.
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhTcoEd? dto)
    {
        if (data.Length < 36)
        {
            dto = null;
            return false;
        }

        // The ED block is the densest of the types, covering offsets 20 to 32. AutoWorkTime takes
        // 20 and 21, SuSerial takes 28 and 29, and SuId takes 30 and 31.
        dto = new RubezhTcoEd(data)
        {
            AutoWorkTime = RubezhBitConverter.ToUInt16(data, 20),
            PulseOn = data[22],
            PulseOff = data[23],
            ControlGroup = data[24],
            Function = data[25],
            DelayOnTime = data[26],
            Config = data[27],
            SuSerial = RubezhBitConverter.ToUInt16(data, 28),
            SuId = RubezhBitConverter.ToUInt16(data, 30),
            CheckTime = data[32]
        };
        return true;
    }

    public override IReadOnlyCollection<byte> GetRaw()
    {
        // The field order here mirrors the offsets in TryParse. Changing the width of any
        // multi-byte field shifts every later byte.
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
        result.AddRange(RubezhBitConverter.GetBytes(AutoWorkTime));
        result.Add(PulseOn);
        result.Add(PulseOff);
        result.Add(ControlGroup);
        result.Add(Function);
        result.Add(DelayOnTime);
        result.Add(Config);
        result.AddRange(RubezhBitConverter.GetBytes(SuSerial));
        result.AddRange(RubezhBitConverter.GetBytes(SuId));
        result.Add(CheckTime);
        // Only two padding bytes are needed here. The ED fields fill 13 bytes (20 to 32), so zeros
        // at 33 and 34 put AutoResetTime at 35. If a field is added, this count must shrink by the
        // same amount.
        result.AddRange(Enumerable.Repeat((byte)0, 2));
        result.Add(AutoResetTime);
        return result;
    }
}
