/*
 * Disposable session contract: it exposes an IOpcDaApi and starts asynchronously from a root unit,
 * a data bus and a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.opc.da.module.api.interfaces
{
	public interface ISession : IDisposable
	{
		IOpcDaApi Api { get; }

		bool IsDisposed { get; }

		ValueTask Start(IUnit root, IDataBus<IIxrarenModel> dataBus, CancellationToken token);
	}
}
