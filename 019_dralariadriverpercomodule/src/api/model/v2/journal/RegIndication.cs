/*
 * Builds the 0x94-byte payload for command 0x0307, which registers the readers that report
 * indications. It writes a 2-byte reader bitmask, then ten mask bytes for each of twelve reader
 * addresses. Zero padding up to 0x7A bytes follows, then a key that InitSession.GetKey builds from
 * the key string and the session ID.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.perco.module.api.model.v2.journal
{
    internal class RegIndication : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0307;

        public ushort RealSize => 0x0094;

        public ushort Command => CMND;

        IEnumerable<IIndicationMask> _regReaders;
        string _key;
        ushort _sessionID;
        internal RegIndication(ushort sessionId, IEnumerable<IIndicationMask> regReaders, string key)
        {
            _sessionID = sessionId;
            _regReaders = regReaders;
            _key = key;
        }

        public IEnumerable<byte> Serialize()
        {
            var lst = new List<byte>();
            ushort scs = 0;
            // Bit Address-1 is set for each reader that needs indication, so readers 1 and 9 give
            // 0x0101.
            scs = _regReaders.Aggregate(scs, (m, r) => m |= (ushort)((r.NeedIndication ? 1 : 0) << (r.Address - 1)));
            lst.AddRange(BitConverter.GetBytes(scs));
            var seq = Enumerable.Range(1, 4).Concat(Enumerable.Range(9, 8));
            foreach (var addr in seq)
            {
                // Slots follow the fixed address order 1-4 then 9-16. An absent reader gets ten
                // zero bytes, and for a duplicate address the first matching reader is used.
                var reader = _regReaders.FirstOrDefault(x => x.NeedIndication && x.Address == addr);
                if (reader != null)
                    lst.AddRange(new byte[]
                     {
                        (byte)(reader.MaskOpenMode & 0xFF),
                        (byte)((reader.MaskOpenMode >> 8) & 0xFF),
                        (byte)(reader.MaskControlMode & 0xFF),
                        (byte)((reader.MaskControlMode >> 8) & 0xFF),
                        (byte)((reader.MaskControlMode >> 16) & 0xFF),
                        (byte)((reader.MaskControlMode >> 24) & 0xFF),
                        (byte)(reader.MaskClosedMode & 0xFF),
                        (byte)((reader.MaskClosedMode >> 8) & 0xFF),
                        (byte)(reader.MaskGuardMode & 0xFF),
                        (byte)((reader.MaskGuardMode >> 8) & 0xFF),
                     });
                else
                    lst.AddRange(new byte[10]);
            }
            // Two mask bytes plus twelve 10-byte slots already come to 0x7A (122), so this pads
            // nothing. 0x7A plus the 0x1A passed to GetKey equals RealSize 0x94.
            lst.AddRange(Enumerable.Repeat<byte>(0x00, 0x7A - lst.Count));
            lst.AddRange(config.InitSession.GetKey(_key, _sessionID, 0x1A));
            return lst;
        }
    }
}
