/*
 * Value record grouping SerialNumber, UserId and UserName strings, compared by value.
 */
namespace dralaria.driver.zkteco.module.services.server.models
{
  public record struct EventContinuation(string SerialNumber, string UserId, string UserName);
}
