/*
 * Holds a sluice zone's settings as an immutable record. TryParse rejects buffers shorter than 36
 * bytes, hands the whole array to the base constructor, then fills the sluice fields from offsets
 * 20–32 through init accessors. GetRaw rebuilds the bytes in the opposite direction: the base
 * fields, then the sluice fields in the order TryParse reads them, two zero bytes and
 * AutoResetTime. The hand-written ToString, PrintMembers, Equals, GetHashCode and copy constructor
 * extend the base record's versions with all nine sluice fields, so printing, value equality and
 * with-expressions include them.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Зона ШЛЮЗ.
/// </summary>
public record RubezhTcoSluice : RubezhTco
{
    /// <summary>
    /// These fields are readonly and are assigned only through the init accessors below or the copy
    /// constructor; Equals, GetHashCode and the copy constructor read them directly.
    /// </summary>
    private readonly byte _gateConfig;
    private readonly byte _slaveType;
    /// <summary>
    /// Two bytes, read by TryParse from offsets 22–23 with BitConverter and written back by GetRaw
    /// the same way, so the byte order follows the host.
    /// </summary>
    private readonly ushort _slaveSerial;
    /// <summary>
    /// Starts as an empty string, so an object built with the parameterless constructor that never
    /// sets NearZoneName holds an empty name, not null.
    /// </summary>
    private readonly string _nearZoneName = "";
    private readonly byte _timeout;
    private readonly byte _toutAction;
    private readonly byte _alarmAction;
    private readonly byte _door1ExMode;
    private readonly byte _door2ExMode;

    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    public RubezhTcoSluice(){}
    
    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    /// <param name="data">Сырые данные.</param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoSluice(byte[] data) : base(data) { }

    /// <summary>
    /// Разбор сырых данных.
    /// </summary>
    /// <param name="data">Сырые данные.</param>
    /// <param name="dto">Объект DTO.</param>
    /// <returns>Флаг успеха выполнения.</returns>
    public static bool TryParse(byte[] data, out RubezhTcoSluice dto)
    {
        // The highest index read below is 32, so with at least 36 bytes no index can throw. A null
        // array throws on Length rather than returning false.
        if (data.Length < 36)
        {
            // On failure the out value is null despite its non-nullable type, so callers must
            // check the return value first.
            dto = null!;
            return false;
        }
        
        // TryParse decodes the name from offset 24 and reads Timeout at 28, so the name occupies
        // bytes 24–27 as read here.
        dto = new RubezhTcoSluice(data)
        {
            GateConfig = data[20],
            SlaveType = data[21],
            SlaveSerial = RubezhBitConverter.ToUInt16(data, 22),
            NearZoneName = RubezhBitConverter.ToName(data, 24),
            Timeout = data[28],
            ToutAction = data[29],
            AlarmAction = data[30],
            Door1ExMode = data[31],
            Door2ExMode = data[32],
        };
        
        return true;
    }
    
    /// <inheritdoc/>
    public override IReadOnlyCollection<byte> GetRaw()
    {
        // 36 is only the initial capacity, and the list grows if the parts are longer. TryParse
        // reads GateConfig at offset 20, so for this output to parse back, the base fields written
        // before it must total 20 bytes.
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
        list.Add(GateConfig);
        list.Add(SlaveType);
        // Two bytes in host order, matching the read in TryParse; for example, 0x1234 on
        // little-endian hardware is written as 34 12.
        list.AddRange(RubezhBitConverter.GetBytes(SlaveSerial));
        // Timeout must follow at offset 28 for TryParse, so this packed name has to be four bytes
        // long for the later fields to stay aligned.
        list.AddRange(RubezhBitConverter.GetNameBytes(NearZoneName));
        list.Add(Timeout);
        list.Add(ToutAction);
        list.Add(AlarmAction);
        list.Add(Door1ExMode);
        list.Add(Door2ExMode);
        // The two zero bytes cover offsets 33–34, which TryParse does not read; with 20 base
        // bytes, AutoResetTime lands at offset 35 and the total is 36.
        list.AddRange(Enumerable.Repeat((byte)0, 2));
        list.Add(AutoResetTime);
        
        return list;
    }
    
    /// <summary>
    /// Конфигурация шлюза.
    /// </summary>
    public byte GateConfig
    {
        get => _gateConfig;
        init => _gateConfig = value;
    }

    /// <summary>
    /// Тип радио-датчика, связанного с зоной.
    /// </summary>
    public byte SlaveType
    {
        get => _slaveType;
        init => _slaveType = value;
    }

    /// <summary>
    /// Номер связаного радиоканального датчика.
    /// </summary>
    public ushort SlaveSerial
    {
        get => _slaveSerial;
        init => _slaveSerial = value;
    }

    /// <summary>
    /// Имя «ближней» зоны (ID для проходных).
    /// </summary>
    public string NearZoneName
    {
        get => _nearZoneName;
        init => _nearZoneName = value;
    }

    /// <summary>
    /// Таймаут задержки проникновения для ПЦН.
    /// </summary>
    public byte Timeout
    {
        get => _timeout;
        init => _timeout = value;
    }

    /// <summary>
    /// Код реакции на неустранимое проникновение.
    /// </summary>
    public byte ToutAction
    {
        get => _toutAction;
        init => _toutAction = value;
    }

    /// <summary>
    /// Код реакции на активное состояние.
    /// </summary>
    public byte AlarmAction
    {
        get => _alarmAction;
        init => _alarmAction = value;
    }

    /// <summary>
    /// Тип выхода управления дверью 1.
    /// </summary>
    public byte Door1ExMode
    {
        get => _door1ExMode;
        init => _door1ExMode = value;
    }

    /// <summary>
    /// Тип выхода управления дверью 2.
    /// </summary>
    public byte Door2ExMode
    {
        get => _door2ExMode;
        init => _door2ExMode = value;
    }
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("RubezhTcoSluice");
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base part prints first, and the comma separator is added only if the base reports
        // that it wrote something.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("GateConfig = ");
        builder.Append(GateConfig.ToString());
        builder.Append(", SlaveType = ");
        builder.Append(SlaveType.ToString());
        builder.Append(", SlaveSerial = ");
        builder.Append(SlaveSerial.ToString());
        builder.Append(", NearZoneName = ");
        builder.Append((object?)NearZoneName);
        builder.Append(", Timeout = ");
        builder.Append(Timeout.ToString());
        builder.Append(", ToutAction = ");
        builder.Append(ToutAction.ToString());
        builder.Append(", AlarmAction = ");
        builder.Append(AlarmAction.ToString());
        builder.Append(", Door1ExMode = ");
        builder.Append(Door1ExMode.ToString());
        builder.Append(", Door2ExMode = ");
        builder.Append(Door2ExMode.ToString());
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // The result starts from the base hash and folds in each sluice field, multiplying the
        // running value by -1521134295 before adding the next hash, so field order affects the
        // result.
        return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_gateConfig)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_slaveType)) * -1521134295 + EqualityComparer<ushort>.Default.GetHashCode(_slaveSerial)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_nearZoneName)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_timeout)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_toutAction)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_alarmAction)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_door1ExMode)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_door2ExMode);
    }

    /// <inheritdoc/>
    public virtual bool Equals(RubezhTcoSluice? other)
    {
        // A reference-equal object matches at once. Otherwise the base comparison runs first, and
        // the fields are compared only if it succeeds; the name uses ordinal string equality.
        return (object?)this == other || base.Equals((RubezhTco?)other) && EqualityComparer<byte>.Default.Equals(_gateConfig, other._gateConfig) && EqualityComparer<byte>.Default.Equals(_slaveType, other._slaveType) && EqualityComparer<ushort>.Default.Equals(_slaveSerial, other._slaveSerial) && EqualityComparer<string>.Default.Equals(_nearZoneName, other._nearZoneName) && EqualityComparer<byte>.Default.Equals(_timeout, other._timeout) && EqualityComparer<byte>.Default.Equals(_toutAction, other._toutAction) && EqualityComparer<byte>.Default.Equals(_alarmAction, other._alarmAction) && EqualityComparer<byte>.Default.Equals(_door1ExMode, other._door1ExMode) && EqualityComparer<byte>.Default.Equals(_door2ExMode, other._door2ExMode);
    }

    /// <summary>
    /// Создание объекта DTO.
    /// </summary>
    /// <param name="original">Оригинал.</param>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTcoSluice(RubezhTcoSluice original) : base(original)
    {
        // A with-expression clones the record through this constructor: base(original) copies the
        // inherited part, and these lines copy each sluice field, so the clone starts out equal to
        // the original.
        _gateConfig = original._gateConfig;
        _slaveType = original._slaveType;
        _slaveSerial = original._slaveSerial;
        _nearZoneName = original._nearZoneName;
        _timeout = original._timeout;
        _toutAction = original._toutAction;
        _alarmAction = original._alarmAction;
        _door1ExMode = original._door1ExMode;
        _door2ExMode = original._door2ExMode;
    }
}
