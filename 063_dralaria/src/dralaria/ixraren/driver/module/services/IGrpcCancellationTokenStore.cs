/*
 * Hands out cancellation tokens keyed by uid and action key. Destroy each one with the same key
 * pair.
 */
namespace dralaria.ixraren.driver.module.services;

public interface IGrpcCancellationTokenStore
{
    public CancellationToken CreateCancellationToken(string uid, string actionKey, CancellationToken grpcToken);
    public void              DestroyCancellationToken(string   uid, string actionKey);
}
