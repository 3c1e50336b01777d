/*
 * Builds the 100-byte verification payload: a 2-byte mask of readers with verification on, twelve
 * 6-byte per-reader records, and a 26-byte session-encoded key block from InitSession.GetKey.
 * Readers are matched by address, and slots with no configured reader are zero-filled.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal class VerifyConfig : IPercoData<IEnumerable<byte>>
    {
        /// <summary>
        /// The command code is an instance field here rather than a const.
        /// </summary>
        internal ushort CMND = 0x0107;
        private string _key;
        private ushort _sessionID;
        private IEnumerable<IVerifyConfig> _verifiesReaders;

        public ushort RealSize { get { return 100; } }
        public ushort Command { get { return CMND; } }

        internal VerifyConfig(IEnumerable<IVerifyConfig> verifiesReaders, string key = "", ushort sessionID = 0)
        {
            _verifiesReaders = verifiesReaders;
            _key = key;
            _sessionID = sessionID;
        }

        private static Tuple<ushort, List<byte>> getVerifyConfig(IEnumerable<IVerifyConfig> verifiesReaders)
        {
            var verification = new List<byte>(7);
            ushort allowVerification = 0;
            // Only addresses 1 to 4 and 9 to 16 get slots, 12 in all, so the record area is always
            // 72 bytes and 2 + 72 + 26 = 100.
            for (int i = 1; i < 17; i++)
            {
                if (i <= 4 || i >= 9)
                {
                    // If two entries share an address, only the first is used.
                    var verifyConfig = verifiesReaders.FirstOrDefault(x => x.Address == i);
                    if (verifyConfig != null)
                    {
                        // IsVerify is shifted into bit Address - 1, so address 9 sets bit 8
                        // (0x0100); a value above 1 also sets higher bits.
                        allowVerification |= (ushort)(verifyConfig.IsVerify << (verifyConfig.Address - 1));
                        // Each record is the low 16 bits of VerifyMask in BitConverter order, a
                        // zero byte, the high 16 bits, then VerifyTime.
                        verification.AddRange(BitConverter.GetBytes((ushort)(verifyConfig.VerifyMask & 0x0000FFFF)));
                        verification.Add((byte)(0x00));
                        verification.AddRange(BitConverter.GetBytes((ushort)((verifyConfig.VerifyMask >> 16) & 0x0000FFFF)));
                        verification.Add(verifyConfig.VerifyTime);
                    }
                    else
                    {
                        verification.AddRange(Enumerable.Repeat((byte)0x00, 6));
                    }
                }
            }
            return Tuple.Create(allowVerification, verification);
        }
        public IEnumerable<byte> Serialize()
        {
            var verifyConfigData = getVerifyConfig(_verifiesReaders);
            var onAnd = BitConverter.GetBytes(verifyConfigData.Item1);
            var result = new List<byte>(onAnd);
            result.AddRange(verifyConfigData.Item2);
            // The key must be at most 21 characters, or GetKey throws.
            result.AddRange(InitSession.GetKey(_key, _sessionID, 26));

            return result;
        }
    }
}
