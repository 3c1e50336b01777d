/*
 * Supplies a sequence of data items, each of which serializes to bytes.
 */
using dralaria.driver.perco.module.api.model.v2;
using dralaria.primitives;

namespace dralaria.driver.perco.module.interfaces;

internal interface IPercoCollector
{
   IEnumerable<IPercoData<IEnumerable<byte>>> GetDatas();
}
