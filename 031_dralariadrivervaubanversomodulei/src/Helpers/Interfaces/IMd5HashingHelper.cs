/*
 * Contract that computes a hash string of the given text asynchronously.
 */
namespace dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

internal interface IMd5HashingHelper
{
    Task<string> HashAsync(string dataToEncrypt);
}
