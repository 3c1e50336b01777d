/*
 * Builds two-byte payloads for command 0x8101, each a resource type followed by a resource number
 * (0x00 unless given). The GetCleanData helpers take the type from the high byte of a ushort code,
 * lazily for sequences and at once for a single value.
 */
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces;
using System;
using System.Collections.Generic;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal struct InitResource : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x8101;

        internal byte ResType { get; private set; }
        internal byte ResNum { get; private set; }
        public ushort RealSize { get { return 2; } }
        public ushort Command { get { return CMND; } }

        internal InitResource(byte resType, byte resNum = 0x00) : this()
        {
            ResType = resType;
            ResNum = resNum;
        }

        internal static IEnumerable<InitResource> GetCleanData(IEnumerable<Tuple<ushort, byte>> typeResources)
        {
            foreach (var item in typeResources)
            {
                // Keeps only the high byte of Item1 as the type, e.g. 0x0401 gives 0x04, and
                // passes Item2 as the number; this runs only when the result is enumerated.
                yield return new InitResource((byte)((item.Item1 & 0xFF00) >> 8), item.Item2);
            }
        }
        internal static IEnumerable<InitResource> GetCleanData(IEnumerable<ushort> typeResources)
        {
            foreach (var item in typeResources)
            {
                yield return new InitResource((byte)((item & 0xFF00) >> 8));
            }
        }
        internal static InitResource GetCleanData(ushort typeResource)
        {
            return new InitResource((byte)((typeResource & 0xFF00) >> 8));
        }
        public IEnumerable<byte> Serialize()
        {
            return new[] { ResType, ResNum };
        }
    }
}
