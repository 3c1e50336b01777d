using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Настройка "Инструкции" для Рубежа
/// </summary>
public readonly record struct RubezhInstruction
{
    /// <summary>
    /// Побитовые данные
    /// </summary>
    internal byte Config
    {
        get
        {
            // Bits 6 and 7 are always set, bits 2-3 carry the operator, bit 1 the inverted
            // condition and bit 0 the mode. Operator is masked to two bits, so a value of 5 is
            // sent as 1; Operator 1 with both flags set gives 0xC7.
            return (byte) (0xC0 | ((Operator & 0x03) << 2) |
                           (InvertCondition ? 0x02 : 0) |
                           (InstructionMode ? 0x01 : 0));
        }
    }


    /// <summary>
    /// Оператор И, ИЛИ, НЕ
    /// </summary>
    /// <code>0 - И, 1 - ИЛИ, 2 - ИГНОР</code>
    public byte Operator { get; init; }


    /// <summary>
    /// Условие выполнения действия: по переднему фронту или заднему
    /// </summary>
    /// <code>false - по переднему фронту, true - по заднему</code>
    public bool InvertCondition { get; init; }


    /// <summary>
    /// Режим исполнения действия: однократное или постоянное
    /// </summary>
    /// <code>false - однократно, true - постоянно</code>
    public bool InstructionMode { get; init; }


    /// <summary>
    /// Тип объекта действия
    /// </summary>
    public byte ObjectType { get; init; }


    /// <summary>
    /// Команда
    /// </summary>
    public ushort Command { get; init; }


    /// <summary>
    /// Данные инструкции (Guid, Text)
    /// </summary>
    public RsDataInstruction RsDataInstruction { get; init; }


    /// <summary>
    /// Программа
    /// </summary>
    public ushort Program { get; init; }


    /// <summary>
    /// Номер
    /// </summary>
    public ushort Number { get; init; }


    /// <summary>
    /// Имеет достаточное количество элементов для обработки
    /// </summary>
    public static bool TryParse(byte[] data, out RubezhInstruction dto)
    {
        // The block is 14 bytes: config, object type, command at 2-3, instruction data at 4-9,
        // program at 10-11, number at 12-13. A longer array is accepted and only these bytes are
        // read.
        if (data.Length < 14)
        {
            dto = default;

            return false;
        }

        // The top two bits of the config byte are not checked here, so a byte without 0xC0 still
        // parses and is written back with them set.
        var bits = data[0];

        dto = new RubezhInstruction
        {
            Operator = (byte) ((bits >> 2) & 0x03),
            InvertCondition = ((bits >> 1) & 0x01) == 1,
            InstructionMode = (bits & 0x01) == 1,
            ObjectType = data[1],
            Command = RubezhBitConverter.ToUInt16(data, 2),
            RsDataInstruction = new RsDataInstruction(data, 4),
            Program = RubezhBitConverter.ToUInt16(data, 10),
            Number = RubezhBitConverter.ToUInt16(data, 12),
        };

        return true;
    }


    /// <summary>
    /// Формирует "сырые" данные для передачи через протокол
    /// </summary>
    public IReadOnlyCollection<byte> GetRaw()
    {
        // Field order must match the offsets read in TryParse; GetRaw adds 2 + 2 + instruction
        // data + 2 + 2 bytes, which is 14 only while the instruction data supplies six.
        var buffer = new List<byte>(14)
        {
            Config,
            ObjectType,
        };

        buffer.AddRange(RubezhBitConverter.GetBytes(Command));
        buffer.AddRange(RsDataInstruction.GetData());
        buffer.AddRange(RubezhBitConverter.GetBytes(Program));
        buffer.AddRange(RubezhBitConverter.GetBytes(Number));

        return buffer;
    }
}
