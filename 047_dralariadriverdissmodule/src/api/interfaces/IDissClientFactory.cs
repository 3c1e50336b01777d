/*
 * Hands out ready-to-use IDissClient instances, asynchronously.
 */
using dralaria.driver.diss.module.models;

namespace dralaria.driver.diss.module.api.interfaces
{
	public interface IDissClientFactory : IDisposable
	{
		ValueTask<IDissClient> CreateDissClient();
	}
}
