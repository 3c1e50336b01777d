using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Зона Рубеж
/// </summary>
public readonly record struct RubezhZone
{
    /// <summary>
    /// Флаги
    /// </summary>
    public byte Config { get; init; }


    /// <summary>
    /// Наименование зоны
    /// </summary>
    public string RubezhName { get; init; }


    /// <summary>
    /// Указатель на имя
    /// </summary>
    public byte NamePtr { get; init; }


    /// <summary>
    /// Статус
    /// </summary>
    public byte Status { get; init; }


    /// <summary>
    /// Имеет достаточное количество элементов для обработки
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhZone dto)
    {
        // The block is 7 bytes: flags, a name field at 1-4, the name pointer at 5 and the status
        // at 6.
        if (data.Length < 7)
        {
            dto = default;

            return false;
        }

        dto = new RubezhZone
        {
            Config = data[0],
            RubezhName = RubezhBitConverter.ToName(data, 1),
            NamePtr = data[5],
            Status = data[6],
        };

        return true;
    }


    /// <summary>
    /// Формирует "сырые" данные для передачи через протокол
    /// </summary>
    public IReadOnlyCollection<byte> GetRaw()
    {
        var buffer = new List<byte>(7)
        {
            Config,
        };

        // NamePtr and Status are read from offsets 5 and 6, so the name bytes must fill exactly
        // offsets 1-4 to keep them in place.
        buffer.AddRange(RubezhBitConverter.GetNameBytes(RubezhName));

        buffer.Add(NamePtr);
        buffer.Add(Status);

        return buffer;
    }
}
