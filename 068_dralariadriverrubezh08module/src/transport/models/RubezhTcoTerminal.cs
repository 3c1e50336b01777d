/*
 * Holds a terminal zone's settings, which add a single SignMode byte at offset 20 to the base
 * record. TryParse requires 36 bytes and hands the array to the base constructor. GetRaw writes
 * the base fields, SignMode, fourteen zero bytes and AutoResetTime, and the overridden equality,
 * hashing, printing and copy members each add SignMode to the base version.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Зона Терминал.
/// </summary>
public record RubezhTcoTerminal : RubezhTco
{
    private readonly byte _signMode;
    
    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    public RubezhTcoTerminal(){}
    
    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    /// <param name="data">Сырые данные.</param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoTerminal(byte[] data) : base(data) { }

    /// <summary>
    /// Разбор сырых данных.
    /// </summary>
    /// <param name="data">Сырые данные.</param>
    /// <param name="dto">Объект DTO.</param>
    /// <returns>Флаг успеха выполнения.</returns>
    public static bool TryParse(byte[] data, out RubezhTcoTerminal dto)
    {
        // Only index 20 is read here, but a full 36-byte image is still required. A null array
        // throws instead of returning false.
        if (data.Length < 36)
        {
            // The out value is null on failure despite its non-nullable type, so callers must
            // check the return value.
            dto = null!;
            return false;
        }
        
        // Apart from SignMode, every field comes from the base constructor reading the same array.
        dto = new RubezhTcoTerminal(data)
        {
            SignMode = data[20],
        };
        
        return true;
    }
    
    /// <inheritdoc/>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        var list = new List<byte>(36);
        list.AddRange(RubezhBitConverter.GetBytes(Serial));
        list.AddRange(RubezhBitConverter.GetBytes(Id));
        list.Add(Type);
        list.AddRange(RubezhBitConverter.GetNameBytes(Name));
        list.Add(NamePtr);
        list.Add(Flags);
        list.AddRange(RubezhBitConverter.GetNameBytes(RltZoneName));
        list.Add(Group);
        list.Add(HidType);
        list.AddRange(RubezhBitConverter.GetBytes(HidSerial));
        list.Add(HwElement);
        list.Add(SignMode);
        // Fourteen zero bytes fill offsets 21–34, which TryParse ignores; with 20 base bytes,
        // AutoResetTime lands at 35 and the image is 36 bytes long.
        list.AddRange(Enumerable.Repeat((byte)0, 14));
        list.Add(AutoResetTime);
        
        return list;
    }
    
    /// <summary>
    /// Режим отображения адреса.
    /// </summary>
    public byte SignMode
    {
        get => _signMode;
        init => _signMode = value;
    }
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("RubezhTcoTerminal");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("SignMode = ");
        builder.Append(SignMode.ToString());
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // The base hash is multiplied by -1521134295 before the SignMode hash is added, so two
        // objects that differ only in SignMode usually hash differently.
        return base.GetHashCode() * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_signMode);
    }

    /// <inheritdoc/>
    public virtual bool Equals(RubezhTcoTerminal? other)
    {
        // After the reference check, SignMode is compared only when the base part matches.
        return (object?)this == other || base.Equals((RubezhTco?)other) && EqualityComparer<byte>.Default.Equals(_signMode, other._signMode);
    }

    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    /// <param name="original">Оригинал.</param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoTerminal(RubezhTcoTerminal original) : base(original)
    {
        // The base copy constructor copies the inherited state, so a with-expression clone also
        // keeps SignMode.
        _signMode = original._signMode;
    }

}
