/*
 * Converts raw byte arrays to strings and back using UTF-8, so one Map reverses the other for
 * valid text.
 */
using dralaria.lib.driver.transport;
using System.Text;

namespace dralaria.driver.perco.module.services.transports
{
    internal class DataConverter : IDataConverter<string>
    {
        public string Map(byte[] data)
        {
            // Invalid UTF-8 byte sequences decode to replacement characters instead of throwing.
            return Encoding.UTF8.GetString(data);
        }

        public byte[] Map(string data)
        {
            return Encoding.UTF8.GetBytes(data);
        }
    }
}
