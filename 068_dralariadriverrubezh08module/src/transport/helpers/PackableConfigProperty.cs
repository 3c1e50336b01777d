using System.Net;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

/// <summary>
/// Конфигурационная опция с возможностью упаковать.
/// </summary>
internal abstract class PackableConfigProperty
{
    /// <summary>
    /// Создание объекта с указанием начала отсчета байт.
    /// </summary>
    /// <param name="startByteNumber">Номер строкового параметра.</param>
    protected PackableConfigProperty(int startByteNumber)
    {
        // Pack does not use this offset; only Unpack reads it, as an index into the raw config.
        StartByte = startByteNumber;
    }
    
    /// <summary>
    /// Стартовая позиция байтов в конфиге.
    /// </summary>
    protected int StartByte { get; private set; }

    /// <summary>
    /// Упаковать строковое значение.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public abstract byte[] Pack(string value);
}

/// <summary>
/// Конфигурационная опция.
/// </summary>
internal abstract class ConfigProperty : PackableConfigProperty
{
    /// <summary>
    /// Создание объекта с указанием начала отсчета байт.
    /// </summary>
    /// <param name="startByte">Номер строкового параметра.</param>
    protected ConfigProperty(int startByte) : base(startByte) {}

    /// <summary>
    /// Распаковать сырые данные.
    /// </summary>
    /// <param name="raw">Сырые данные.</param>
    /// <returns>Результат.</returns>
    public abstract object Unpack(byte[] raw);
}

/// <summary>
/// Конфигурационный параметр типа IpAddressConfigProperty.
/// </summary>
internal class IpAddressConfigProperty : ConfigProperty
{
    /// <summary>
    /// Создание объекта с указанием начала отсчета байт.
    /// </summary>
    /// <param name="startByte">Номер строкового параметра.</param>
    public IpAddressConfigProperty(int startByte) : base(startByte) {}

    /// <inheritdoc/>
    public override object Unpack(byte[] raw) =>
        new IPAddress(raw[StartByte..(StartByte + 4)]).ToString();
        
    /// <inheritdoc/>
    public override byte[] Pack(string value)
    {
        // An empty or null value packs as the IPv4 loopback address, four bytes.
        if (string.IsNullOrEmpty(value))
            return IPAddress.Loopback.GetAddressBytes();
        // IPAddress.Parse throws FormatException on text it cannot read; an IPv6 address yields 16
        // bytes instead of 4.
        return IPAddress.Parse(value).GetAddressBytes();
    }
}

/// <summary>
/// Конфигурационный параметр типа ByteConfigProperty.
/// </summary>
internal class ByteConfigProperty : ConfigProperty
{
    /// <summary>
    /// Создание объекта с указанием начала отсчета байт.
    /// </summary>
    /// <param name="startByte">Номер строкового параметра.</param>
    public ByteConfigProperty(int startByte) : base(startByte) {}

    /// <inheritdoc/>
    public override object Unpack(byte[] raw) =>
        raw[StartByte];
        
    /// <inheritdoc/>
    public override byte[] Pack(string value)
    {
        // An empty or null value packs as a single zero byte.
        if (string.IsNullOrEmpty(value))
            return new byte[1];
        
        // byte.Parse throws on non-numeric text and on values outside 0..255, for example "256".
        var num = byte.Parse(value);
        return [num];
    }
}

/// <summary>
/// Конфигурационный параметр типа FixedByteConfigProperty -
/// фиксированный байт который нужно всегда отправлять или проверять.
/// </summary>
internal class FixedByteConfigProperty : ConfigProperty
{
    /// <summary>
    /// This value is returned by Unpack whatever the raw data holds.
    /// </summary>
    private readonly byte _fixedValue;
        
    /// <summary>
    /// Создание объекта с указанием начала отсчета байт.
    /// </summary>
    /// <param name="startByte">Номер строкового параметра.</param>
    /// <param name="fixedValue">Фиксированное значение.</param>
    public FixedByteConfigProperty(int startByte, byte fixedValue) : base(startByte)
    {
        _fixedValue = fixedValue;
    }

    /// <inheritdoc/>
    public override byte[] Pack(string value)
    {
        // Any value, empty or null included, packs as the fixed value; its content is ignored.
        return [_fixedValue];
    }

    /// <inheritdoc/>
    public override object Unpack(byte[] raw) =>
        _fixedValue;
}
