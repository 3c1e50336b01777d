/*
 * Disposable session exposing the service API; Start takes a root unit and a data bus of
 * IIxrarenModel.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

public interface ISession : IDisposable
{
    public IIDCubeApi Api { get; }
    ValueTask Start(IUnit root, IDataBus<IIxrarenModel> dataBus, CancellationToken token);
}
