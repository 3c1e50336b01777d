using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Text;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Модель СУ БИС-01.
/// </summary>
public record RubezhSuBis01 : RubezhSu
{
    /// <summary>
    /// Режим "тихого взлома".
    /// </summary>
    public bool SilenceMode { get; init; }

    /// <summary>
    /// Флаг недавнего изменения состояния ЭБ (питание ЭБ).
    /// </summary>
    public bool EBlockChanged { get; init; }

    /// <summary>
    /// Состояние ЭБ (питание ЭБ).
    /// </summary>
    public byte EBlock { get; init; }

    /// <summary>
    /// Яркость подсветки кодонабора.
    /// </summary>
    public byte Brightness { get; init; }

    /// <summary>
    /// Флаги СУ.
    /// </summary>
    internal byte Config => (byte)((SilenceMode ? 1 : 0) | (EBlockChanged ? 2 : 0));

    /// <summary>
    /// Конструктор.
    /// </summary>
    public RubezhSuBis01() : base()
    {
    }

    /// <inheritdoc />
    protected RubezhSuBis01(byte[] data) : base(data)
    {
    }

    /// <summary>
    /// Создаёт аналогичный с записью экземпляр на основе входной последовательности байт.
    /// </summary>
    /// <param name="data">Входная последовательность байт.</param>
    /// <param name="dto">Экземпляр записи.</param>
    /// <returns>Если входной массив байт и его длина подходят для записи - возвращает <c>true</c>.</returns>
    public static bool TryParse(byte[] data, out RubezhSuBis01? dto)
    {
        // Nine bytes are needed: six shared header bytes, then the config flags, the power-block
        // state and the brightness; a shorter packet yields null and false. Longer packets are
        // accepted and the extra bytes are ignored.
        if (data.Length < 9)
        {
            dto = null;
            return false;
        }

        // Bit 0 of this byte is the silent-intrusion mode and bit 1 the recent power-block change
        // flag; other bits are dropped, so a config of 0x07 parses the same as 0x03.
        const int configIndex = 6;
        var config = data[configIndex];

        // The raw array also goes to the base constructor; the initializer then sets every header
        // field from the same bytes.
        dto = new RubezhSuBis01(data)
        {
            HardwareType = data[0],
            Serial = RubezhBitConverter.ToUInt16(data, 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5],
            SilenceMode = (config & 1) == 1,
            EBlockChanged = ((config >> 1) & 1) == 1,
            EBlock = data[7],
            Brightness = data[8],
        };

        return true;
    }

    /// <inheritdoc />
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // The byte order must mirror TryParse exactly, so a parsed record written back gives the
        // same nine bytes, apart from unused config bits, which always come back as zero.
        var raw = new List<byte>(9)
        {
            HardwareType
        };
        // The serial goes through the same converter used for reading, so its two bytes keep the
        // order TryParse expects.
        raw.AddRange(RubezhBitConverter.GetBytes(Serial));
        raw.Add(Version);
        raw.Add(Subversion);
        raw.Add(HardwareFlags);
        raw.Add(Config);
        raw.Add(EBlock);
        raw.Add(Brightness);

        return raw;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RubezhSuBis01");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma is added only when the base printed something, so no separator dangles.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("SilenceMode = ");
        builder.Append(SilenceMode);
        builder.Append(", EBlockChanged = ");
        builder.Append(EBlockChanged);
        builder.Append(", EBlock = ");
        builder.Append(EBlock);
        builder.Append(", Brightness = ");
        builder.Append(Brightness);

        return true;
    }
}
