/*
 * Describes a request to the "/vapix/idpoint" service, whose Content returns the private lg field
 * unless a derived record overrides it.
 */
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.IdpointService;

/// <inheritdoc />
public record IdPointRequest
  : IAxisBaseRequest
{
  private readonly object lg;
  /// <inheritdoc />
  public string Service => "/vapix/idpoint";
  /// <inheritdoc />
  public virtual object Content => lg;
}
