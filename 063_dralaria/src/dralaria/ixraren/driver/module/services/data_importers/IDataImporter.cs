/*
 * Converts input of type TIn to TOut asynchronously, given asmName and a device uid.
 */
namespace dralaria.ixraren.driver.module.services.data_importers;

interface IDataImporter<TIn, TOut>
{
    internal Task<TOut> Import(string asmName, string deviceUid, TIn data, CancellationToken token);
}
