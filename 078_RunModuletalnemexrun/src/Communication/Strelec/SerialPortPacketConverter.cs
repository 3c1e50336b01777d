/*
 * Frames Strelec packets for the serial link: a head byte, a data length, the command, up to
 * MAX_LENGTH_DATA data bytes, and a one-byte XOR checksum. Parse works on a receive buffer passed
 * by ref. It scans for an answer head and cuts consumed or useless bytes, so the caller can append
 * more input and call again.
 */
using RunModule.talnemex_run.Communication.Connections;
using RunModule.talnemex_run.Communication.Strelec;
using System.Collections.Generic;

namespace RunModule.talnemex_run.Communication.Strelec
{
    internal class SerialPortPacketConverter : IPacketConverter<Packet, Packet>
    {
        public SerialPortPacketConverter()
        {

        }

        public List<byte> Build(Packet packet)
        {
            var buf = new List<byte>();

            buf.Add(Protocol.Packet.REQUEST_HEAD);
            // Data longer than MAX_LENGTH_DATA is cut rather than split, so the extra bytes are
            // not sent.
            var data = packet.Data.GetRange(0, System.Math.Min(Protocol.Packet.MAX_LENGTH_DATA, packet.Data.Count));
            buf.Add((byte)data.Count);
            buf.Add(packet.Command);
            buf.AddRange(data);
            // The checksum covers every byte before it: head, length, command and data.
            buf.Add(crcCalculate(buf, 0, buf.Count - 1));

            return buf;
        }

        public Packet Parse(ref List<byte> data)
        {
            for (var i = 0; i < data.Count; i++)
            {
                if (data[i] != Protocol.Packet.ANSWER_HEAD)
                {
                    continue;
                }

                // Too few bytes after this head to form a minimal frame: keep the buffer from the
                // head on and return null so more input can arrive.
                if (data.Count - i < Protocol.Packet.MIN_SIZE_PACKET)
                {
                    data = data.GetRange(i, data.Count - i);
                    return null;
                }

                var len = data[i + 1];
                // A length above the maximum means this byte was not a real head, so scanning
                // resumes after it.
                if (len > Protocol.Packet.MAX_LENGTH_DATA)
                {
                    continue;
                }

                // A frame takes len + 4 bytes (head, length, command, checksum). For example, i =
                // 0 and len = 2 need 6 bytes, with the checksum at index 5.
                if (len > data.Count - i - 4)
                {
                    data = data.GetRange(i, data.Count - i);
                    return null;
                }

                var cmd = data[i + 2];
                var crcStart = i + len + 3;
                var crcEnd = crcStart + 1 - 1;
                var crc = data[crcEnd];
                var crcCalc = crcCalculate(data, i, crcEnd - 1);
                // On a checksum mismatch this head is treated as false and scanning continues.
                if (crcCalc != crc)
                {
                    continue;
                }

                var packet = new Packet() { Command = cmd };
                packet.Data.AddRange(data.GetRange(i + 3, len));
                // Bytes before the head and the frame itself are removed; anything after them
                // stays for the next call.
                data = data.GetRange(crcEnd + 1, data.Count - crcEnd - 1);
                return packet;
            }

            // No head was found anywhere, so the whole buffer is discarded.
            data.Clear();
            return null;
        }

        /// <summary>
        /// XOR of buf[first..last] inclusive; for example 0x01, 0x02 and 0x04 give 0x07.
        /// </summary>
        static byte crcCalculate(List<byte> buf, int first, int last)
        {
            byte crc = 0;
            for (var i = first; i <= last; i++)
            {
                crc ^= buf[i];
            }

            return crc;
        }
    }
}
