/*
 * Applies an int command to an array of items, returning the resulting items.
 */
using dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface ICommandApi
{
    Task<IApiResult<TItem[]>> ControlItems(TItem[] items, int command, CancellationToken token);
}
