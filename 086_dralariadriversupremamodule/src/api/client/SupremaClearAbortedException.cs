/*
 * An exception with only a message and an optional inner exception.
 */
namespace dralaria.driver.suprema.module.api.client;

public sealed class SupremaClearAbortedException(
  string message,
  Exception? innerException = null)
  : Exception(message, innerException)
{
}
