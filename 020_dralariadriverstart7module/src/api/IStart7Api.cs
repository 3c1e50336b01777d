/*
 * Declares the API over the transport client: connecting and reading configuration are async
 * streams, commands also take a TaskCompletionSource for their outcome, and transport events
 * become ApiStates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.start7.module.api.models;
using dralaria.driver.start7.module.transport;

#nullable enable

namespace dralaria.driver.start7.module.api {
    public interface IStart7Api : IDisposable {
        /// <summary>
        /// The yielded elements are untyped objects, so consumers must check each one's runtime
        /// type.
        /// </summary>
        IAsyncEnumerable<object> Connect(string ip, int port, CancellationToken token);
        IAsyncEnumerable<List<ApiInternalConfiguration>> GetConfiguration(CancellationToken token);
        ValueTask SendCommand(IUnit unit, string actionId, TaskCompletionSource<bool> tcs, CancellationToken token);
        IStart7Client GetClient();
        ApiStates CreateStates(TransportEvent ev);
    }
}
