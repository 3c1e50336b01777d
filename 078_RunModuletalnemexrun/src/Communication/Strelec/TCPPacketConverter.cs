/*
 * Frames Strelec packets for TCP with the same head, length, command, data and XOR checksum layout
 * as the serial converter, optionally wrapped in AES-CBC once StrelecConnection has finished the
 * first handshake step. One AES provider serves both directions. After every encrypt or decrypt,
 * its IV is reset to the last 16 ciphertext bytes XORed with the handshake IV, so sends and
 * receives must happen in the same order on both ends. Unlike the serial converter, Parse expects
 * the buffer to hold exactly one frame and clears it after use.
 */
using RunModule.talnemex_run.Communication.Connections;
using RunModule.talnemex_run.Communication.Strelec;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace RunModule.talnemex_run.Communication.Strelec
{
    internal class TCPPacketConverter : IPacketConverter<Packet, Packet>
    {
        /// <summary>
        /// A frame equal to this exact byte sequence is parsed as plaintext, even while encryption
        /// is on.
        /// </summary>
        readonly List<byte> _invalidPacket = new List<byte> { 0x9D, 0x00, 0x09, 0x94 };

        /// <summary>
        /// IV from the handshake, kept to derive each following IV; all zeros until
        /// BeginEncryption.
        /// </summary>
        byte[] _iv0;
        bool _isEncription;
        AesCryptoServiceProvider _cryptoServiceProvider;

        public TCPPacketConverter()
        {
            _iv0 = new byte[16];
            _isEncription = false;
            _cryptoServiceProvider = new AesCryptoServiceProvider();
            // 128-bit blocks in CBC mode; the key size follows the 16-byte MD5 key supplied later.
            _cryptoServiceProvider.BlockSize = 128;
            _cryptoServiceProvider.Mode = CipherMode.CBC;
        }

        public void BeginEncryption(byte[] key, byte[] iv0)
        {
            _cryptoServiceProvider.Key = key;
            _cryptoServiceProvider.IV = iv0;
            _iv0 = iv0;
            _isEncription = true;
        }

        /// <summary>
        /// Only the flag is cleared; key and IV stay set on the provider until the next
        /// BeginEncryption.
        /// </summary>
        public void EndEncryption()
        {
            _isEncription = false;
        }

        public List<byte> Build(Packet packet)
        {
            var buf = new List<byte>();

            buf.Add(Protocol.Packet.REQUEST_HEAD);
            var data = packet.Data.GetRange(0, System.Math.Min(Protocol.Packet.MAX_LENGTH_DATA, packet.Data.Count));
            buf.Add((byte)data.Count);
            buf.Add(packet.Command);
            buf.AddRange(data);
            buf.Add(crcCalculate(buf, 0, buf.Count - 1));

            List<byte> retval = null;
            // Example: a 6-byte frame encrypts to one 16-byte block under the provider's default
            // padding, and the next IV is that block XOR _iv0.
            if (_isEncription)
            {
                retval = encrypt(buf);
                _cryptoServiceProvider.IV = xoriv0(retval.GetRange(retval.Count - 16, 16));
            }
            else
            {
                retval = buf;
            }
            return retval;
        }

        public Packet Parse(ref List<byte> data)
        {
            List<byte> dec;
            if (!data.SequenceEqual(_invalidPacket) && _isEncription)
            {
                // Fewer bytes than one cipher block cannot be decrypted, so return null and leave
                // the buffer in place for more bytes.
                if (data.Count < 16)
                {
                    return null;
                }
                dec = decrypt(data);
                // The next IV chains from the received ciphertext, not from the plaintext.
                _cryptoServiceProvider.IV = xoriv0(data.GetRange(data.Count - 16, 16));
            }
            else
            {
                dec = data;
            }

            if (dec.Count < Protocol.Packet.MIN_SIZE_PACKET || dec[0] != Protocol.Packet.ANSWER_HEAD)
            {
                data.Clear();
                return null;
            }

            var len = dec[1];
            // The length byte must account for every decrypted byte (len + 4 == count); otherwise
            // the buffer is dropped.
            if (len > Protocol.Packet.MAX_LENGTH_DATA || len != dec.Count - 4)
            {
                data.Clear();
                return null;
            }

            var cmd = dec[2];
            var crcEnd = dec.Count - 1;
            var crc = dec[crcEnd];
            var crcCalc = crcCalculate(dec, 0, crcEnd - 1);
            // On a checksum mismatch the buffer is not cleared, unlike the other rejections.
            if (crcCalc != crc)
            {
                return null;
            }

            var packet = new Packet() { Command = cmd };
            packet.Data.AddRange(dec.GetRange(3, len));
            data.Clear();
            return packet;
        }

        public List<byte> encrypt(List<byte> buffer)
        {
            using (var encryptor = _cryptoServiceProvider.CreateEncryptor())
            {
                using (var mStream = new MemoryStream())
                {
                    using (var cStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write))
                    {
                        var buf = buffer.ToArray();
                        cStream.Write(buf, 0, buf.Length);
                    }
                    return mStream.ToArray().ToList();
                }
            }
        }


        private List<byte> decrypt(List<byte> buffer)
        {
            List<byte> ret = new List<byte>();
            using (var decryptor = _cryptoServiceProvider.CreateDecryptor())
            {
                using (var mStream = new MemoryStream(buffer.ToArray()))
                {
                    using (var cStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read))
                    {
                        // Reads one block-sized chunk of 16 bytes at a time until the stream ends;
                        // the stream strips the padding from the last block.
                        var buf = new byte[_cryptoServiceProvider.BlockSize / 8];

                        while (true)
                        {
                            var len = cStream.Read(buf, 0, buf.Length);
                            if (len == 0)
                            {
                                break;
                            }

                            ret.AddRange(buf.Take(len));
                        }
                        return ret;
                    }
                }
            }
        }

        /// <summary>
        /// The result is as long as the shorter of data and _iv0, so at most 16 bytes.
        /// </summary>
        public byte[] xoriv0(List<byte> data)
        {
            var ret = new byte[Math.Min(data.Count, _iv0.Length)];
            for (var i = 0; i < ret.Length; i++)
            {
                ret[i] = (byte)(data[i] ^ _iv0[i]);
            }

            return ret;
        }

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
