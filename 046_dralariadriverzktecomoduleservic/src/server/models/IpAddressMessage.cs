/*
 * Value record grouping SerialNumber, IpAddressSettings and IpAddress strings, compared by value.
 */
namespace dralaria.driver.zkteco.module.services.server.models
{
  public record struct IpAddressMessage(string SerialNumber, string IpAddressSettings, string IpAddress);
}
