/*
 * Abstracts a disposable Modbus slave server whose start method returns an asynchronous stream of
 * slave events.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace dralaria.driver.modbus_slave.module.transport;

public interface IModbusSlaveTransport : IDisposable
{
    IAsyncEnumerable<IModbusSlaveEvent> StartServerAsync(CancellationToken token);
}
