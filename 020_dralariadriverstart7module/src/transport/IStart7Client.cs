/*
 * Declares the low-level transport: connection state, connecting and listening, TransportEvent
 * streams for events and configuration, and outgoing issues, commands, keep-alives and alarm
 * resets.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.start7.module.transport {
    public interface IStart7Client : IDisposable {
        bool IsConnected { get; }
        Task ConnectAsync ( string ip, int port, CancellationToken token );
        Task StartListening( CancellationToken token );
        IAsyncEnumerable<TransportEvent> StreamEvents ( CancellationToken token );
        IAsyncEnumerable<TransportEvent> StreamConfiguration ( CancellationToken token );
        ValueTask SendIssue ( TransportIssue issue, CancellationToken token );
        ValueTask SendCommand ( TransportCommand command, CancellationToken token );
        /// <summary>
        /// Keep-alive and alarm reset carry no payload, and only the cancellation token is passed.
        /// </summary>
        Task SendKeepAlive ( CancellationToken token );
        Task SendAlarmReset ( CancellationToken token );
    }
}
