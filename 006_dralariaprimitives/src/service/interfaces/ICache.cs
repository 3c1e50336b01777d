/*
 * Keyed cache: store values, read them directly, or compute them through a sync or async receiver;
 * peek, await a pending result, or read the size.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.primitives.service.interfaces;

public interface ICache
{
    public Tin Set<Tin>(string key, Tin data);
    public Tout Get<Tout>(string key);
    public Tout Get<Tout>(string key, Func<Tout> receiver);
    public ValueTask<Tout> Get<Tout>(string key, Func<CancellationToken, ValueTask<Tout>> receiver, CancellationToken token);
    public Tout Peek<Tout>(string key);
    public ValueTask<Tout> AwaitResult<Tout>(string key, CancellationToken token);
    public long GetSize();
}
