using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivimex.SSDP
{
    public interface ISsdpServer : IDisposable
    {
        /// <summary>
        /// List of all devices advertised across the network
        /// </summary>
        ISsdpDeviceCollection Devices { get; }

        /// <summary>
        /// The parameters to be used for each advertisement
        /// </summary>
        SsdpServerParameters Parameters { get; }

        /// <summary>
        /// Reports whether Start has been called and no Stop has followed since.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Mark the server as started and begin advertising and processing requests
        /// </summary>
        void Start(CancellationToken cancellationToken = default);

        /// <summary>
        /// Mark the server as stopped, send a shutdown advertisement, and halt processing requests
        /// </summary>
        void Stop();

        /// <summary>
        /// Mark the server as stopped, send a shutdown advertisement, and halt processing requests
        /// </summary>
        Task StopAsync();
    }
}
