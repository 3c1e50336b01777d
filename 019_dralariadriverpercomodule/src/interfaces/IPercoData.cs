/*
 * A payload with a command code and a size that serializes to T.
 */
using dralaria.driver.perco.module.api.model.v2;

namespace dralaria.driver.perco.module.interfaces;

public interface IPercoData<T>
{
   ushort RealSize { get; }

   ushort Command { get; }

   T Serialize();
}
