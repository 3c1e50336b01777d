using System.Net;

namespace dralaria.driver.rubezh_08.module.transport.helpers;

/// <summary>
/// Помощь при работе с данными DTO.
/// </summary>
internal static class RubezhBitConverter
{
    /// <summary>
    /// Конвертация в массив байтов.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetBytes(ushort value) =>
        BitConverter.GetBytes(value);

    /// <summary>
    /// Конвертация в массив байтов.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetBytes(uint value) =>
        BitConverter.GetBytes(value);

    /// <summary>
    /// Конвертация в массив байтов.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetBytes(ulong value) =>
        BitConverter.GetBytes(value);

    /// <summary>
    /// Конвертация в массив байтов.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetBytes(float value) =>
        BitConverter.GetBytes(value)[..4];
    
    /// <summary>
    /// Конвертация в массив байтов.
    /// </summary>
    /// <param name="ip">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetBytes(IPAddress ip) =>
        ip.GetAddressBytes();

    /// <summary>
    /// Конвертация в 6-и байтный массив.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetSixBytes(ulong value) =>
        BitConverter.GetBytes(value)[..6];
    
    /// <summary>
    /// Конвертация в имя.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetNameBytes(string value) =>
        ProtocolUtils.PackRubegName(value);

    /// <summary>
    /// Конвертация в строку.
    /// </summary>
    /// <param name="value">Значение.</param>
    /// <param name="length">Длина значения.</param>
    /// <returns>Результат.</returns>
    public static byte[] GetStringBytes(string value, int length) =>
        ProtocolUtils.PackRubegString(value, length);

    /// <summary>
    /// Конвертитрует массив байтов в ushort.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static ushort ToUInt16(this byte[] data, int startIndex = 0) =>
        BitConverter.ToUInt16(data, startIndex);

    /// <summary>
    /// Конвертитрует массив байтов в uint.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static uint ToUInt32(byte[] data, int startIndex = 0) =>
        BitConverter.ToUInt32(data, startIndex);

    /// <summary>
    /// Конвертитрует массив байтов в ulong.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static ulong ToUInt64(byte[] data, int startIndex = 0) =>
        BitConverter.ToUInt64(data, startIndex);

    /// <summary>
    /// Конвертитрует массив байтов в float.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static float ToSingle(byte[] data, int startIndex = 0) =>
        BitConverter.ToSingle(data, startIndex);

    /// <summary>
    /// Конвертитрует массив байтов в ip адрес.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static IPAddress ToIpAddress(byte[] data, int startIndex = 0) =>
        new(data[startIndex..(startIndex + 4)]);

    /// <summary>
    /// Конвертитрует массив байтов в ulong.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static ulong ToSixBytes(this byte[] data, int startIndex = 0)
    {
        // Eight bytes are needed because BitConverter.ToUInt64 always reads a full ulong.
        Span<byte> buffer = stackalloc byte[8];
        // Throws when fewer than six bytes remain after startIndex.
        var span = new ReadOnlySpan<byte>(data, startIndex, 6);
        // The six bytes go into buffer positions 0..5 and positions 6 and 7 stay zero, so on
        // little-endian hardware the result matches the value packed by GetSixBytes; for example,
        // bytes 01 00 00 00 00 00 give 1.
        span.CopyTo(buffer);
        // The byte order is that of the machine, as with the other BitConverter calls here.
        return BitConverter.ToUInt64(buffer);
    }
    
    /// <summary>
    /// Конвертитрует массив байтов в имя.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <returns>Результат.</returns>
    public static string ToName(byte[] data, int startIndex = 0) =>
        ProtocolUtils.UnpackRubegName(data, startIndex);

    /// <summary>
    /// Конвертитрует массив байтов в строку.
    /// </summary>
    /// <param name="data">Байты.</param>
    /// <param name="startIndex">Индекс начала чтения в массива байтов.</param>
    /// <param name="length">Длина.</param>
    /// <returns>Результат.</returns>
    public static string ToString(byte[] data, int length, int startIndex = 0) =>
        ProtocolUtils.UnpackRubegString(data, startIndex, length);
}
