/*
 * Builds and initializes access-point clients of four kinds from one shared service context. Each
 * kind has a name-based overload that derives an endpoint signature from
 * AccessPointBaseAPI.Signature and forwards to the signature-based overload. That overload
 * constructs the client with a logger from the service provider, awaits its Initialize, and only
 * then returns it.
 */
using Brivimex.Service;
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace Brivimex.AccessPoint
{
    using Commands;

    internal class AccessPointClientFactory : IAccessPointClientFactory
    {
        /// <summary>
        /// Shared by every client this factory creates. Its ServiceProvider is also where the
        /// loggers are resolved.
        /// </summary>
        private readonly IServiceContext _context;

        public AccessPointClientFactory(IServiceContext context)
        {
            _context = context;
        }

        public Task<IAccessPointClient> Create(string name, string? node = null)
        {
            // The node is applied before the name, and the node may be null. All four name-based
            // overloads start from the same AccessPointBaseAPI.Signature, so the client kind is
            // chosen by the method called, not by the signature.
            return Create(AccessPointBaseAPI.Signature.WithNode(node).WithName(name));
        }

        public async Task<IAccessPointClient> Create(EndpointSignature signature)
        {
            // GetService, unlike GetRequiredService, yields null when no logger is registered, and
            // the client is then built without one.
            var result = new AccessPointClient(_context, signature, _context.ServiceProvider.GetService<ILogger<AccessPointClient>>());
            // If Initialize fails, the exception surfaces through the returned task and no client
            // is handed back.
            await result.Initialize();

            return result;
        }

        public Task<IAccessPointDoorClient> CreateDoor(string name, string? node = null)
        {
            return CreateDoor(AccessPointBaseAPI.Signature.WithNode(node).WithName(name));
        }

        public async Task<IAccessPointDoorClient> CreateDoor(EndpointSignature signature)
        {
            var result = new AccessPointDoorClient(_context, signature, _context.ServiceProvider.GetService<ILogger<AccessPointDoorClient>>());
            await result.Initialize();

            return result;
        }

        public Task<IAccessPointTurnstileClient> CreateTurnstile(string name, string? node = null)
        {
            return CreateTurnstile(AccessPointBaseAPI.Signature.WithNode(node).WithName(name));
        }

        public async Task<IAccessPointTurnstileClient> CreateTurnstile(EndpointSignature signature)
        {
            var result = new AccessPointTurnstileClient(_context, signature, _context.ServiceProvider.GetService<ILogger<AccessPointTurnstileClient>>());
            await result.Initialize();

            return result;
        }

        public Task<IAccessPointGatewayClient> CreateGateway(string name, string? node = null)
        {
            return CreateGateway(AccessPointBaseAPI.Signature.WithNode(node).WithName(name));
        }

        public async Task<IAccessPointGatewayClient> CreateGateway(EndpointSignature signature)
        {
            var result = new AccessPointGatewayClient(_context, signature, _context.ServiceProvider.GetService<ILogger<AccessPointGatewayClient>>());
            await result.Initialize();

            return result;
        }
    }
}
