using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.api.interfaces;

/// <summary>
/// Connects the root's servers, groups and items and streams their states and events until the token ends.
/// </summary>
public interface IEventApi : IDisposable
{
	IAsyncEnumerable<IIxrarenModel> GetEvents(IUnit root, CancellationToken token);
}
