/*
 * Builds, initializes and returns one client per logical device kind. Each kind has two entry
 * points: one takes a full EndpointSignature, and one takes a name. The name form builds the
 * signature from LogicalDeviceBaseAPI.Signature plus the calling service's node, then delegates to
 * the first. The shared IServiceContext is handed to every client, while a typed logger is looked
 * up per client from the service provider. Nothing is cached, so each call yields a separate
 * instance that the caller is left to dispose.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.LogicalDevice
{
    internal class LogicalDeviceClientFactory : ILogicalDeviceClientFactory
    {
        public LogicalDeviceClientFactory(IServiceContext context)
        {
            // The context is kept for the factory's lifetime; the dependency injection extensions
            // register this factory as a singleton.
            _context = context;
        }
        
        public async Task<IDeviceClient> CreateDeviceClient(EndpointSignature signature)
        {
            // GetService is used rather than GetRequiredService, so with no logging registered the
            // logger is null, which the client constructors accept through their optional
            // parameter.
            var result = 
                new DeviceClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<DeviceClient>>());
            
            // Initialize is awaited before the client is returned, so callers get a client whose
            // base setup has completed. If it throws, the exception reaches the caller and the new
            // instance is never handed out.
            await result.Initialize();
            
            return result;
        }
        
        public Task<IDeviceClient> CreateDeviceClient(string name)
        {
            // The name-based form starts from the shared LogicalDeviceBaseAPI signature, takes the
            // node of the service running this code and sets the name. That addresses a device of
            // that name on the same node. Every name overload below uses this same base signature,
            // whatever the client kind.
            return CreateDeviceClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IInputLogicalClient> CreateInputLogicalClient(EndpointSignature signature)
        {
            var result = 
                new InputLogicalClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<InputLogicalClient>>());
            
            // For the logical input client, ActiveFor observation is not started here. It stays
            // off until ActiveForObserve is called with a non-zero duration and a callback.
            await result.Initialize();
            
            return result;
        }
        
        public Task<IInputLogicalClient> CreateInputLogicalClient(string name)
        {
            return CreateInputLogicalClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IOutputLogicalClient> CreateOutputLogicalClient(EndpointSignature signature)
        {
            var result = 
                new OutputLogicalClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<OutputLogicalClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IOutputLogicalClient> CreateOutputLogicalClient(string name)
        {
            return CreateOutputLogicalClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IInputReaderClient> CreateInputReaderClient(EndpointSignature signature)
        {
            var result = 
                new InputReaderClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<InputReaderClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IInputReaderClient> CreateInputReaderClient(string name)
        {
            return CreateInputReaderClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IOutputBuzzerClient> CreateOutputBuzzerClient(EndpointSignature signature)
        {
            var result = 
                new OutputBuzzerClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<OutputBuzzerClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IOutputBuzzerClient> CreateOutputBuzzerClient(string name)
        {
            return CreateOutputBuzzerClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IOutputLedClient> CreateOutputLedClient(EndpointSignature signature)
        {
            var result = 
                new OutputLedClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<OutputLedClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IOutputLedClient> CreateOutputLedClient(string name)
        {
            return CreateOutputLedClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IInputAnalogClient> CreateInputAnalogClient(EndpointSignature signature)
        {
            var result = 
                new InputAnalogClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<InputAnalogClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IInputAnalogClient> CreateInputAnalogClient(string name)
        {
            return CreateInputAnalogClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
        
        public async Task<IInputTextClient> CreateInputTextClient(EndpointSignature signature)
        {
            var result = 
                new InputTextClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<InputTextClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IInputTextClient> CreateInputTextClient(string name)
        {
            return CreateInputTextClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }
               
        public async Task<IAccessVerificationClient> CreateAccessVerificationClient(EndpointSignature signature)
        {
            var result = 
                new AccessVerificationClient(
                    _context,
                    signature,
                    _context.ServiceProvider.GetService<ILogger<AccessVerificationClient>>());
            
            await result.Initialize();
            
            return result;
        }
        
        public Task<IAccessVerificationClient> CreateAccessVerificationClient(string name)
        {
            return CreateAccessVerificationClient(LogicalDeviceBaseAPI.Signature.WithNode(_context.ServiceSignature.Node).WithName(name));
        }

        /// <summary>
        /// This is the only state the factory holds, and each created client gets this same context
        /// instance.
        /// </summary>
        readonly IServiceContext _context;
    }
}
