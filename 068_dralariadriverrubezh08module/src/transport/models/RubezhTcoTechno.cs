/*
 * Holds a techno zone's settings as an immutable record: the texts and LED bits of four states,
 * three two-byte alarm thresholds, and the polling and averaging settings of an analog sensor.
 * TryParse requires 36 bytes, lets the base constructor take the array, then reads thirteen fields
 * from offsets 20–35 into init-only properties. GetRaw writes the base fields, then these fields
 * in the same order, then AutoResetTime. The hand-written ToString, PrintMembers, Equals,
 * GetHashCode and copy constructor chain to the base record's versions and cover all thirteen
 * techno fields, so printing, value equality and with-expressions include them.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Зона ТЕХНО.
/// </summary>
public record RubezhTcoTechno : RubezhTco
{
    /// <summary>
    /// These fields are readonly and are set only by the init accessors or the copy constructor;
    /// equality, hashing and copying read them directly.
    /// </summary>
    private readonly byte _technoConfig;
    private readonly byte _area0Text;
    private readonly byte _area1Text;
    private readonly byte _area01Leds;
    private readonly byte _area2Text;
    private readonly byte _area3Text;
    private readonly byte _area23Leds;
    /// <summary>
    /// The three thresholds take two bytes each at the odd offsets 27, 29 and 31, right after the
    /// seven one-byte fields at 20–26, with no padding between them.
    /// </summary>
    private readonly ushort _level1;
    private readonly ushort _level2;
    private readonly ushort _level3;
    private readonly byte _updatePeriod;
    private readonly byte _analogType;
    private readonly byte _averageValue;

    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    public RubezhTcoTechno(){}
    
    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    /// <param name="data">Сырые данные.</param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoTechno(byte[] data) : base(data) { }

    /// <summary>
    /// Разбор сырых данных.
    /// </summary>
    /// <param name="data">Сырые данные.</param>
    /// <param name="dto">Объект DTO.</param>
    /// <returns>Флаг успеха выполнения.</returns>
    public static bool TryParse(byte[] data, out RubezhTcoTechno dto)
    {
        // AverageValue is read at index 35, the last one, so 36 is exactly the smallest length
        // that keeps every read in range. A null array throws on Length instead of returning
        // false.
        if (data.Length < 36)
        {
            // The out value is null on failure even though its type is non-nullable, so callers
            // must check the result before using dto.
            dto = null!;
            return false;
        }
        
        // The base constructor sees the full array before the initializer runs. Each Level value
        // comes from two bytes through BitConverter; for example, E8 03 at offsets 27–28 gives
        // Level1 = 1000 on little-endian hardware.
        dto = new RubezhTcoTechno(data)
        {
            TechnoConfig = data[20],
            Area0Text = data[21],
            Area1Text = data[22],
            Area01Leds = data[23],
            Area2Text = data[24],
            Area3Text = data[25],
            Area23Leds = data[26],
            Level1 = RubezhBitConverter.ToUInt16(data, 27),
            Level2 = RubezhBitConverter.ToUInt16(data, 29),
            Level3 = RubezhBitConverter.ToUInt16(data, 31),
            UpdatePeriod = data[33],
            AnalogType = data[34],
            AverageValue = data[35],
        };
        
        return true;
    }

    /// <inheritdoc/>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // 36 is only the initial capacity of the list, not a limit. TryParse reads TechnoConfig at
        // offset 20, so for the bytes to parse back, the base fields written before it must total
        // 20 bytes.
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
        // The order here must match TryParse's offsets: seven single bytes for 20–26, three
        // two-byte levels for 27–32, and three bytes for 33–35. Reordering or resizing any of them
        // shifts every later field.
        list.Add(TechnoConfig);
        list.Add(Area0Text);
        list.Add(Area1Text);
        list.Add(Area01Leds);
        list.Add(Area2Text);
        list.Add(Area3Text);
        list.Add(Area23Leds);
        // Written with BitConverter in host order, the inverse of the ToUInt16 read; on
        // little-endian hardware 1000 becomes E8 03.
        list.AddRange(RubezhBitConverter.GetBytes(Level1));
        list.AddRange(RubezhBitConverter.GetBytes(Level2));
        list.AddRange(RubezhBitConverter.GetBytes(Level3));
        list.Add(UpdatePeriod);
        list.Add(AnalogType);
        list.Add(AverageValue);
        // AutoResetTime follows AverageValue here, but TryParse in this record does not read it.
        list.Add(AutoResetTime);
        
        // The list itself is returned as the read-only collection type, and no copy is made.
        return list;
    }
    
    /// <summary>
    /// Конфигурация техно зоны.
    /// </summary>
    public byte TechnoConfig
    {
        get => _technoConfig;
        // init lets this be set only in an object initializer, such as the one in TryParse, or in
        // a with-expression; afterwards the value cannot change.
        init => _technoConfig = value;
    }

    /// <summary>
    /// Слово-описание состояния нуля зоны.
    /// </summary>
    public byte Area0Text
    {
        get => _area0Text;
        init => _area0Text = value;
    }

    /// <summary>
    /// Слово-описание состояния единицы зоны.
    /// </summary>
    public byte Area1Text
    {
        get => _area1Text;
        init => _area1Text = value;
    }

    /// <summary>
    /// Биты ярких элементов 0-1 зоны.
    /// </summary>
    public byte Area01Leds
    {
        get => _area01Leds;
        init => _area01Leds = value;
    }

    /// <summary>
    /// Слово-описание состояния двойки зоны.
    /// </summary>
    public byte Area2Text
    {
        get => _area2Text;
        init => _area2Text = value;
    }

    /// <summary>
    /// Слово-описание состояния тройки зоны.
    /// </summary>
    public byte Area3Text
    {
        get => _area3Text;
        init => _area3Text = value;
    }

    /// <summary>
    /// Биты ярких элементов 2-3 зоны.
    /// </summary>
    public byte Area23Leds
    {
        get => _area23Leds;
        init => _area23Leds = value;
    }

    /// <summary>
    /// Нижний порог тревоги аналогового значения.
    /// </summary>
    public ushort Level1
    {
        get => _level1;
        init => _level1 = value;
    }

    /// <summary>
    /// Средний порог тревоги аналогового значения.
    /// </summary>
    public ushort Level2
    {
        get => _level2;
        init => _level2 = value;
    }

    /// <summary>
    /// Верхний порог тревоги аналогового значения.
    /// </summary>
    public ushort Level3
    {
        get => _level3;
        init => _level3 = value;
    }

    /// <summary>
    /// Период опроса датчика.
    /// </summary>
    public byte UpdatePeriod
    {
        get => _updatePeriod;
        init => _updatePeriod = value;
    }

    /// <summary>
    /// тип аналогового параметра.
    /// </summary>
    public byte AnalogType
    {
        get => _analogType;
        init => _analogType = value;
    }

    /// <summary>
    /// размер усреднения АЦП.
    /// </summary>
    public byte AverageValue
    {
        get => _averageValue;
        init => _averageValue = value;
    }
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("RubezhTcoTechno");
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space is always written before the closing
        // brace.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The inherited members print first, and the comma separator is added only when the base
        // reports that it wrote something.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("TechnoConfig = ");
        builder.Append(TechnoConfig.ToString());
        builder.Append(", Area0Text = ");
        builder.Append(Area0Text.ToString());
        builder.Append(", Area1Text = ");
        builder.Append(Area1Text.ToString());
        builder.Append(", Area01Leds = ");
        builder.Append(Area01Leds.ToString());
        builder.Append(", Area2Text = ");
        builder.Append(Area2Text.ToString());
        builder.Append(", Area3Text = ");
        builder.Append(Area3Text.ToString());
        builder.Append(", Area23Leds = ");
        builder.Append(Area23Leds.ToString());
        builder.Append(", Level1 = ");
        builder.Append(Level1.ToString());
        builder.Append(", Level2 = ");
        builder.Append(Level2.ToString());
        builder.Append(", Level3 = ");
        builder.Append(Level3.ToString());
        builder.Append(", UpdatePeriod = ");
        builder.Append(UpdatePeriod.ToString());
        builder.Append(", AnalogType = ");
        builder.Append(AnalogType.ToString());
        builder.Append(", AverageValue = ");
        builder.Append(AverageValue.ToString());
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // The base hash is folded with each of the thirteen fields in declaration order: at each
        // step the running value is multiplied by -1521134295 and the next field's hash is added,
        // so swapping two fields changes the result.
        return ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_technoConfig)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_area0Text)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_area1Text)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_area01Leds)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_area2Text)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_area3Text)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_area23Leds)) * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(_level1)) * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(_level2)) * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(_level3)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_updatePeriod)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_analogType)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_averageValue);
    }

    /// <inheritdoc/>
    public virtual bool Equals(RubezhTcoTechno? other)
    {
        // Reference equality returns true at once. Otherwise the base part must match before any
        // techno field is compared, and the && chain stops at the first field that differs.
        return (object?)this == other || base.Equals((RubezhTco?)other) && EqualityComparer<byte>.Default.Equals(_technoConfig, other._technoConfig) && EqualityComparer<byte>.Default.Equals(_area0Text, other._area0Text) && EqualityComparer<byte>.Default.Equals(_area1Text, other._area1Text) && EqualityComparer<byte>.Default.Equals(_area01Leds, other._area01Leds) && EqualityComparer<byte>.Default.Equals(_area2Text, other._area2Text) && EqualityComparer<byte>.Default.Equals(_area3Text, other._area3Text) && EqualityComparer<byte>.Default.Equals(_area23Leds, other._area23Leds) && EqualityComparer<ushort>.Default.Equals(_level1, other._level1) && EqualityComparer<ushort>.Default.Equals(_level2, other._level2) && EqualityComparer<ushort>.Default.Equals(_level3, other._level3) && EqualityComparer<byte>.Default.Equals(_updatePeriod, other._updatePeriod) && EqualityComparer<byte>.Default.Equals(_analogType, other._analogType) && EqualityComparer<byte>.Default.Equals(_averageValue, other._averageValue);
    }
    
    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    /// <param name="original">Оригинал.</param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoTechno(RubezhTcoTechno original) : base(original)
    {
        // A with-expression uses this constructor: base(original) copies the inherited state, and
        // these assignments copy each techno field, so the clone equals the original until the
        // initializer of the with-expression changes something.
        _technoConfig = original._technoConfig;
        _area0Text = original._area0Text;
        _area1Text = original._area1Text;
        _area01Leds = original._area01Leds;
        _area2Text = original._area2Text;
        _area3Text = original._area3Text;
        _area23Leds = original._area23Leds;
        _level1 = original._level1;
        _level2 = original._level2;
        _level3 = original._level3;
        _updatePeriod = original._updatePeriod;
        _analogType = original._analogType;
        _averageValue = original._averageValue;
    }
}
