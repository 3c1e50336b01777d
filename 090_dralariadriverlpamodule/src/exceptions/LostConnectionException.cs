/*
 * Reports a lost server connection as a driver error, naming the endpoint as [address:port] in its
 * message.
 */
using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.lpa.module.exceptions;

 public class LostConnectionException : CoreException
{
  public LostConnectionException(string address, string port) : base(
    $"Connection to server lost. Endpoint = [{address}:{port}]", 
    CoreError.DRIVER_ERROR)
  {
  }
}
