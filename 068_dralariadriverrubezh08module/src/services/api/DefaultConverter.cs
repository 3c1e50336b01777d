/*
 * Implements the byte-array data converter as an identity mapping that returns its input
 * unchanged.
 */
using dralaria.lib.driver.transport;

namespace dralaria.driver.rubezh_08.module.services.api;


internal class DefaultConverter : IDataConverter<byte[]>
{
    public byte[] Map(byte[] data)
    {
        // Returns the same array reference, so caller and result share contents.
        return data;
    }
}
