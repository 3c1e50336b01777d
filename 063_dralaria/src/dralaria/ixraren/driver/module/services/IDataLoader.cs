/*
 * Imports data asynchronously for one device, named by its uid.
 */
namespace dralaria.ixraren.driver.module.services;

public interface IDataLoader
{
    public Task ImportData(string deviceUid, CancellationToken token);
}
