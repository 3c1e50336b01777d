/*
 * A disposable session that exposes an IPeridectPlusApi and is started with a root unit, a data
 * bus and a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

public interface ISession : IDisposable
{
    IPeridectPlusApi Api { get; }
    public ValueTask Start(IUnit root, 
        IDataBus<IIxrarenModel> dataBus, CancellationToken token);
}
