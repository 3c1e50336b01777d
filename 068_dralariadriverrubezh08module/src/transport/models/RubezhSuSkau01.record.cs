using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Text;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Модель СУ Сириус или Аргус-Спектр.
/// </summary>
public record RubezhSuSkau01 : RubezhSu
{
    /// <inheritdoc />
    protected RubezhSuSkau01(byte[] data) : base(data)
    {
    }

    /// <summary>
    /// Создаёт аналогичный с записью экземпляр на основе входной последовательности байт.
    /// </summary>
    /// <param name="data">Входная последовательность байт.</param>
    /// <param name="dto">Экземпляр записи.</param>
    /// <returns>Если входной массив байт и его длина подходят для записи - возвращает <c>true</c>.</returns>
    public static bool TryParse(byte[] data, out RubezhSuSkau01? dto)
    {
        // Only the six-byte shared header is required; a shorter packet gives null and false, and
        // any bytes past the sixth are ignored.
        if (data.Length < 6)
        {
            dto = null;
            return false;
        }

        // Only the common header is read; this unit kind carries no fields of its own.
        dto = new RubezhSuSkau01(data)
        {
            HardwareType = data[0],
            Serial = RubezhBitConverter.ToUInt16(data, 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5]
        };

        return true;
    }

    /// <inheritdoc />
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // Writes the six header bytes in the order TryParse reads them, so a parse followed by a
        // write returns the header unchanged.
        var raw = new List<byte>(6)
        {
            HardwareType
        };
        raw.AddRange(RubezhBitConverter.GetBytes(Serial));
        raw.Add(Version);
        raw.Add(Subversion);
        raw.Add(HardwareFlags);

        return raw;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("RubezhSuSkau01");
        builder.Append(" { ");
        // The trailing space is added only when members were printed, giving "{ }" rather than "{
        // }" when there are none.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
        => base.PrintMembers(builder);
}
