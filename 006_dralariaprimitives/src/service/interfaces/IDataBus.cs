/*
 * Typed bus of T that is also a disposable service: write items, read one, or stream them as an
 * async sequence; CanPeek reports a capability.
 */
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.primitives.service.interfaces;

public interface IDataBus<T> : IService, IDisposable
{
    public bool CanPeek { get; }
    public IAsyncEnumerable<T> ReadAll(CancellationToken token);

    public ValueTask<T?> Read(CancellationToken token);
    public Task Write(T model, CancellationToken token = default);
}
