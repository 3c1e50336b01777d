/*
 * Makes an IDissApi for a given set of connection settings.
 */
using dralaria.driver.diss.module.models;

namespace dralaria.driver.diss.module.api.interfaces
{
	public interface IDissApiFactory
	{
		IDissApi CreateApi(ConnectionSettings connectionSettings);
	}
}
