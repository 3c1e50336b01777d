/*
 * Passes byte arrays through the transport converter interface unchanged, returning the same
 * array.
 */
using dralaria.lib.driver.transport;

namespace dralaria.driver.st_perimetr.module.api
{
    public class ByteDataConverter : IDataConverter<byte[]>
    {
        public byte[] Map(byte[] data) => data;
    }
}
