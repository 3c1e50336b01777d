/*
 * Describes a configuration block of fourteen train entries, 16 bytes each, keyed train1_ to
 * train14_, and maps each named field to a typed property at its byte offset.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class TrainAnalogPropertyProvider : IPropertyProvider
{
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties()
    {
        var properties = new Dictionary<string, ConfigProperty>();
        for (int i = 0; i < 14; i++)
        {
            // Entry i starts at i * 16. For train3 (i = 2) that is 32, so train3_anl_zone sits at
            // 44. The min and max floats are placed four bytes apart, at 2 and 6 within the entry.
            var offset = i * 16;
            var prefix = $"train{(i + 1)}_";

            properties.Add(prefix + "name_ptr", new ByteConfigProperty(offset));
            properties.Add(prefix + "anl_type", new ByteConfigProperty(offset + 1));
            properties.Add(prefix + "anl_min", new FloatConfigProperty(offset + 2));
            properties.Add(prefix + "anl_max", new FloatConfigProperty(offset + 6));
            properties.Add(prefix + "anl_prefix", new ByteConfigProperty(offset + 10));
            properties.Add(prefix + "anl_postfix", new ByteConfigProperty(offset + 11));
            properties.Add(prefix + "anl_zone", new NameConfigProperty(offset + 12));
        }
        return properties;
    }
}
