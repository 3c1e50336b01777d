/*
 * Maps tr_type for train1 through train8 to indices 2 to 9, with one ByteConfigProperty per train;
 * train5_tr_type, for example, sits at 4 + 2 = 6.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties
{
    /// <summary>
    /// Свойства объектов для ШС
    /// </summary>
    internal class TrainTypePropertyProvider : IPropertyProvider
    {
        public IReadOnlyDictionary<string, ConfigProperty> GetProperties()
        {
            var baseIndex = 2;
            var dic = new Dictionary<string, ConfigProperty>();

            for (var i = 0; i < 8; i++)
            {
                var prefix = $"train{i + 1}_";
                dic.Add(prefix + $"tr_type", new ByteConfigProperty(i + baseIndex));
            }

            return dic;
        }
    }
}
