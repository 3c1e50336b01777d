using System.Collections.Concurrent;

namespace dralaria.ixraren.driver.module.services;

/// <summary>
/// Keeps one cancellation source per unit and action, linked to the call that started it, so that
/// another call can cancel the running one.
/// </summary>
internal class GrpcCancellationTokenStore : IGrpcCancellationTokenStore
{
    private readonly ConcurrentDictionary<(string uid, string actionKey), CancellationTokenSource> _sources = new();

    public CancellationToken CreateCancellationToken(string uid, string actionKey, CancellationToken grpcToken)
    {
        var source = CancellationTokenSource.CreateLinkedTokenSource(grpcToken);
        // A new call for the same unit and action replaces and cancels the earlier one.
        _sources.AddOrUpdate((uid, actionKey), source, (_, old) =>
        {
            old.Cancel();
            return source;
        });
        return source.Token;
    }

    public void DestroyCancellationToken(string uid, string actionKey)
    {
        if (_sources.TryRemove((uid, actionKey), out var source))
            source.Cancel();
    }
}
