using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
///     Запись ОСМ для конфигурирования сетевых интервалов ПЦО Рубеж-08
///     <br />
///     <paramref name="IntervalForSendPacket" />: интервал для отправки пакета, 20-60000 мс
///     <br />
///     <paramref name="IntervalForAckWaiting" />: интервал ожидания подтверждения от сервера, 20-60000 мс
///     <br />
///     <paramref name="IntervalForLossConnect" />: интервал потери связи, 20-60000 мс
///     <br />
///     <paramref name="IntervalForConnectNotEstablish" />: интервал Устанавливаемое соединение не устанавливается, 20-60000
///     мс
///     <br />
///     <paramref name="IntervalForCheckConnect" />: интервал проверки соединения с сервером, 0-240 мин
/// </summary>
public readonly record struct RubezhBcpNetworkData(
    ushort IntervalForSendPacket,
    ushort IntervalForAckWaiting,
    ushort IntervalForLossConnect,
    ushort IntervalForConnectNotEstablish,
    ushort IntervalForCheckConnect
)
{
    internal byte Config => 0x01;

    /// <summary>
    /// Returns false with a default value for fewer than 206 bytes, which is the 204-byte payload
    /// plus the 2-byte CRC that GetRaw produces.
    /// </summary>
    internal static bool TryParse(byte[] data, out RubezhBcpNetworkData result)
    {
        if (data.Length < 206)
        {
            result = new RubezhBcpNetworkData();
            return false;
        }

        // Each interval is taken from two bytes at offsets 2 to 11, as GetRaw writes them.
        result = new RubezhBcpNetworkData
                 {
                     IntervalForSendPacket = RubezhBitConverter.ToUInt16(data, 2),
                     IntervalForAckWaiting = RubezhBitConverter.ToUInt16(data, 4),
                     IntervalForLossConnect = RubezhBitConverter.ToUInt16(data, 6),
                     IntervalForConnectNotEstablish = RubezhBitConverter.ToUInt16(data, 8),
                     IntervalForCheckConnect = RubezhBitConverter.ToUInt16(data, 10)
                 };

        return true;
    }

    /// <summary>
    /// Layout: config byte, type byte, five two-byte intervals (10 bytes), then 64 and 128 zero
    /// bytes. That makes 204 payload bytes, followed by the CRC.
    /// </summary>
    public IReadOnlyCollection<byte> GetRaw()
    {
        // The type byte is always written as 0x00 here, whatever the interface is.
        List<byte> raw =
        [
            Config,
            0x00, // Тип: 1-ком. порт, 2-Transport/Ethernet-1, 3-Transport/Ethernet-2
            ..RubezhBitConverter.GetBytes(IntervalForSendPacket), // Интервал для отправки пакета: 20-60000 мс
            ..RubezhBitConverter.GetBytes(IntervalForAckWaiting), // Интервал ожидания подтверждения от сервера: 20-60000 мс
            ..RubezhBitConverter.GetBytes(IntervalForLossConnect), // Интервал потери связи: 20-60000 мс
            ..RubezhBitConverter.GetBytes(IntervalForConnectNotEstablish), // Интервал Устанавливаемое соединение не устанавливается: 20-60000 мс
            ..RubezhBitConverter.GetBytes(IntervalForCheckConnect), // Интервал проверки соединения с сервером: 0-240 мин
            ..Enumerable.Repeat((byte)0x00, 64),
            ..Enumerable.Repeat((byte)0x00, 128),
        ];

        // The CRC is computed over all 204 payload bytes, so any change to the zero padding
        // changes both the checksum and the length that TryParse expects.
        var crc = ProtocolUtils.GetCrc(raw, 0x0000, raw.Count - 1);
        raw.AddRange(RubezhBitConverter.GetBytes(crc)); // Контрольная сумма CRC16

        return raw;
    }
};
