/*
 * Sends an empty request for command 0x0404 and turns the reply's second payload byte into device
 * addresses. Bit i-1 set yields address i+8, so mask 0x05 gives 9 and 11, and an absent byte gives
 * none.
 */
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.service
{
    internal class GetSecondLayerDevices : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0404;

        public ushort RealSize => 0x0000;

        public ushort Command => CMND;

        public IEnumerable<byte> Serialize() => new byte[0];

        internal static IEnumerable<byte> GetDevicesAddress(RawData rawData)
        {
            var mask = rawData.Serialize().Skip(1).FirstOrDefault();
            for (byte i = 1; i < 9; i++)
            {
                if ((mask & (1 << (i - 1))) != 0) yield return (byte)(i + 8);
            }
        }
    }
}
