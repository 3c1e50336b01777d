/*
 * Builds the 64-byte payload for command 0x8001: a 7-byte TimeConfig clock stamp, a 31-byte
 * password block and a 26-byte key block. GetKey hides a string at a random offset inside random
 * filler, mixing each character with a byte of the session ID. GetClearKey applies the same
 * per-character packing without filler, and DataDevice also uses it. One Random instance is shared
 * by all calls.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal class InitSession : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x8001;

        private string _pass;
        private string _key;
        private static Random _random;
        private ushort _sessionID;

        public ushort RealSize { get { return 64; } }
        public ushort Command { get { return CMND; } }

        static InitSession()
        {
            _random = new Random();
        }

        internal InitSession(IDevice device, string pass = "", string key = "")
        {
            _pass = pass;
            _key = key;
            _sessionID = device.SessionID;
        }

        internal InitSession(ushort sessionID, string pass = "", string key = "")
        {
            _pass = pass;
            _key = key;
            _sessionID = sessionID;
        }

        public IEnumerable<byte> Serialize()
        {
            var result = new List<byte>(new TimeConfig().Serialize());
            result.AddRange(GetKey(_pass, _sessionID, 31));
            result.AddRange(GetKey(_key, _sessionID, 26));

            return result;
        }

        internal static IEnumerable<byte> GetKey(string key, ushort sessionID, int length)
        {
            var result = new List<byte>();

            // The result is three random bytes, the start offset, the string length, then length -
            // 5 random bytes: exactly length bytes in all.
            var rndBegin = new byte[3]; _random.NextBytes(rndBegin);
            result = new List<byte>(rndBegin);

            // Random.Next throws if the string is longer than length - 5, that is 26 characters
            // for the password block and 21 for the key block.
            var passOffset = (byte)_random.Next(length - 5 - key.Length);
            result.Add(passOffset);
            result.Add((byte)key.Length);

            var rndOther = new byte[length - 5]; _random.NextBytes(rndOther);
            result.AddRange(rndOther);
            // сериализуем ключ сесии
            byte sessionMsb = (byte)(sessionID >> 8);
            byte sessionLsb = (byte)(sessionID & 0xFF);
            for (int i = 0; i < key.Length; i++)
            {
                byte currentOld;
                // Odd positions mix with the session's high byte and even ones with its low byte,
                // e.g. 'A' (0x41) at position 0 with session 0x1234 gives 0x41 ^ 0x34 = 0x75.
                if (i % 2 == 1)
                    currentOld = (byte)(key[i] ^ sessionMsb);
                else
                    currentOld = (byte)(key[i] ^ sessionLsb);

                var newValue = (byte)(currentOld & 0x07);
                newValue = (byte)(newValue << 5);
                currentOld = (byte)(currentOld >> 3);
                // Each mixed byte is split in two. Its low 3 bits go to the top of the previous
                // byte, which keeps its own low 5 bits, and its high 5 bits replace the current
                // byte, so 0x75 gives top bits 0xA0 and a next byte of 0x0E. With offset 0, the
                // first character's bits land on the length byte, whose value fits in the kept 5
                // bits.
                result[(passOffset + 5) + i - 1] = (byte)((result[(passOffset + 5) + i - 1] & 0x1f) | newValue);
                result[(passOffset + 5) + i] = currentOld;
            }


            return result;
        }

        internal static IEnumerable<byte> GetClearKey(string key, ushort sessionID)
        {
            // The result is one byte longer than the string because the last character's high bits
            // spill into the following byte; an empty string gives an empty result.
            var result = new List<byte>(new byte[key.Length == 0 ? 0 : key.Length + 1]);

            // сериализуем ключ сесии
            byte sessionMsb = (byte)(sessionID >> 8);
            byte sessionLsb = (byte)(sessionID & 0xFF);
            for (int i = 0; i < key.Length; i++)
            {
                byte currentOld;
                if (i % 2 == 1)
                    currentOld = (byte)(key[i] ^ sessionMsb);
                else
                    currentOld = (byte)(key[i] ^ sessionLsb);

                var newValue = (byte)(currentOld & 0x07);
                newValue = (byte)(newValue << 5);
                currentOld = (byte)(currentOld >> 3);
                result[i] = (byte)((result[i] & 0x1f) | newValue);
                result[i + 1] = currentOld;
            }

            return result;
        }
    }
}
