/*
 * Router service: Add registers a data bus and returns one asynchronously; PushMessage accepts any
 * IIxrarenModel.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;

namespace dralaria.primitives.service.interfaces;

public interface IIxrarenRouter : IService
{
    public Task<IDataBus<T>> Add<T>(IDataBus<T> dataBus, CancellationToken token);
    public ValueTask PushMessage(IIxrarenModel model, CancellationToken token);
}
