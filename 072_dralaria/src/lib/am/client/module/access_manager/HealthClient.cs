/*
 * Turns a gRPC health check into a HealthCheckResult: a missing client counts as unhealthy, and
 * otherwise one Check call is made and its status is mapped.
 */
using Ixraren.Am.Internal;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace dralaria.lib.am.client.module.access_manager;

public class HealthClient
{
  #region fields

  private readonly Health.HealthClient _client;

  #endregion

  #region ctor

  public HealthClient(Health.HealthClient client)
  {
    _client = client;
  }

  #endregion

  #region methods

  public async Task<HealthCheckResult> Check(CancellationToken token)
  {
    if (_client == null)
      return new HealthCheckResult(HealthStatus.Unhealthy);

    var request = new HealthCheckRequest()
    {
      Service = "HealthCheckService"
    };

    var grpcResponse = await _client.CheckAsync(request, cancellationToken: token);

    // Only Serving maps to Healthy and every other status is Unhealthy; an RPC failure is not
    // caught here, so it reaches the caller.
    return grpcResponse.Status == HealthCheckResponse.Types.ServingStatus.Serving
      ? new HealthCheckResult(HealthStatus.Healthy)
      : new HealthCheckResult(HealthStatus.Unhealthy);
  }

  #endregion
}
