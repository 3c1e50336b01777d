using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Модель словаря команд (слова) Рубеж
/// </summary>
public readonly record struct RubezhWord
{
    /// <summary>
    /// Номер команды
    /// </summary>
    public byte Number { get; init; }


    /// <summary>
    /// Наименование команды
    /// </summary>
    public string Text { get; init; }


    /// <summary>
    /// Имеет достаточное количество элементов для обработки
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhWord dto)
    {
        // The block is 17 bytes: the command number followed by a 16-byte text field.
        if (data.Length < 17)
        {
            dto = default;

            return false;
        }

        dto = new RubezhWord
        {
            Number = data[0],

            Text = RubezhBitConverter.ToString(data, 16, 1),
        };

        return true;
    }


    /// <summary>
    /// Формирует "сырые" данные для передачи через протокол
    /// </summary>
    public IReadOnlyCollection<byte> GetRaw()
    {
        // The text is written into a 16-byte field after the number, keeping the record at 17
        // bytes and matching the offset read in TryParse.
        var buffer = new List<byte>(17)
        {
            Number,
        };

        buffer.AddRange(RubezhBitConverter.GetStringBytes(Text, 16));

        return buffer;
    }
}
