/*
 * Disposable session that exposes an SNMP API. Start receives the session's root node, a data bus
 * carrying models, and a cancellation token, and completes asynchronously as a ValueTask.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.snmp.module.interfaces;

public interface ISession : IDisposable {
    ISnmpApi Api { get; }

    ValueTask Start(RootNode<ISession> root, IDataBus<IIxrarenModel> dataBus, CancellationToken token);
}
