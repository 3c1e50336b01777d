/*
 * Handles verification requests: HandleRequests streams each VerifyOutput, and Accept or Deny
 * answers one with a bool result.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces;

public interface IVerifyApi : IPartialApi
{
    IAsyncEnumerable<VerifyOutput> HandleRequests(CancellationToken token);
    ValueTask<bool> Accept(VerifyOutput verify, CancellationToken token);
    ValueTask<bool> Deny(VerifyOutput verify, CancellationToken token);
}
