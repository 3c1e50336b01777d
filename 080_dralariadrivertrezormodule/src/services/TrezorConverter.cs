/*
 * Converts between ASCII text and bytes, appending a hex checksum and carriage return to outgoing
 * strings.
 */
using dralaria.lib.driver.transport;
using System.Linq;

namespace dralaria.driver.trezor.module.services;

public class TrezorConverter : IDataConverter<string>
{
    public string Map(byte[] data) => System.Text.Encoding.ASCII.GetString(data);
    public byte[] Map(string data)
    {
        var rawData =System.Text.Encoding.ASCII.GetBytes(data);

        byte checksum = 0;

        // Skips the first character and adds each following two-digit hex pair, wrapping modulo
        // 256; "X0102" gives 0x01 + 0x02 = 0x03, sent as "03".
        for (var i = 1; i < data.Length; i = i + 2)
        {
            checksum += byte.Parse(data[i..(i+2)], System.Globalization.NumberStyles.HexNumber);
        }
        var rawChecksum = System.Text.Encoding.ASCII.GetBytes(checksum.ToString("X2"));

        return rawData.Concat(rawChecksum).Append((byte)0x0D).ToArray();
    }
}
