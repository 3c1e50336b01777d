/*
 * Decodes an indication record: byte 0 is the reader number, bytes 1-2 become the IndicationMask,
 * and bytes 3-10 give the 64-bit card value.
 */
using System.Collections.Generic;
using System.Linq;
using dralaria.primitives.poco;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.model.v2.journal
{
    public class IndicationID
    {
        internal const string RES_FORMAT = "Indicate{0:X4}";
        internal const ushort CMND = 1031;

        internal int ReaderNumber { get; private set; }
        internal IndicationMask IndicationMask { get; private set; }
        internal ulong Card { get; private set; }
        internal IndicationID(IEnumerable<byte> rawData)
        {
            ReaderNumber = rawData.First();
            IndicationMask = (IndicationMask)rawData.ToIntX<ushort>(1, 2);
            Card = rawData.ToIntX<ulong>(3, 8);
        }
    }
}
