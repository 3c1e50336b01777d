/*
 * Service naming a brand and model and producing units as a cancellable async stream.
 */
using dralaria.primitives.dto.meta;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace dralaria.primitives.service.interfaces;

public interface IDiscovery : IService
{
    public string Model { get; }

    public string Brand { get; }

    public IAsyncEnumerable<Unit> Discovery(CancellationToken token);
}
