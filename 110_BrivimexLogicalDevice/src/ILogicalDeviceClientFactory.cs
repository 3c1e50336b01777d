/*
 * Asynchronous factory for the nine logical device client kinds. Each kind has two creation
 * overloads: one takes an EndpointSignature and the other takes a string name. Every method
 * returns a Task, so a caller must await creation before using the client. The returned types are
 * the interfaces, which keeps callers independent of the concrete RemoteEndpoint-based
 * implementations.
 */
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.LogicalDevice
{
    public interface ILogicalDeviceClientFactory
    {
        /// <summary>
        /// The signature and name overloads return the same client type. They differ only in how
        /// the target endpoint is identified.
        /// </summary>
        Task<IDeviceClient> CreateDeviceClient(EndpointSignature signature);

        Task<IDeviceClient> CreateDeviceClient(string name);

        Task<IInputLogicalClient> CreateInputLogicalClient(EndpointSignature signature);

        Task<IInputLogicalClient> CreateInputLogicalClient(string name);

        Task<IOutputLogicalClient> CreateOutputLogicalClient(EndpointSignature signature);

        Task<IOutputLogicalClient> CreateOutputLogicalClient(string name);

        Task<IInputReaderClient> CreateInputReaderClient(EndpointSignature signature);

        Task<IInputReaderClient> CreateInputReaderClient(string name);

        Task<IOutputBuzzerClient> CreateOutputBuzzerClient(EndpointSignature signature);

        Task<IOutputBuzzerClient> CreateOutputBuzzerClient(string name);

        Task<IOutputLedClient> CreateOutputLedClient(EndpointSignature signature);

        Task<IOutputLedClient> CreateOutputLedClient(string name);

        Task<IInputAnalogClient> CreateInputAnalogClient(EndpointSignature signature);

        Task<IInputAnalogClient> CreateInputAnalogClient(string name);

        Task<IInputTextClient> CreateInputTextClient(EndpointSignature signature);

        Task<IInputTextClient> CreateInputTextClient(string name);

        Task<IAccessVerificationClient> CreateAccessVerificationClient(EndpointSignature signature);

        Task<IAccessVerificationClient> CreateAccessVerificationClient(string name);
    }
}
