/*
 * Builds AuthenticatorClient instances that share the factory's service context and a logger taken
 * from the service provider, and runs each client's Initialize before returning it. The async
 * Create targets a node the caller names, while the parameterless Create uses the node in the
 * context's service signature.
 */
using System;
using System.Threading.Tasks;
using Brivimex.Service;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.Authenticator
{
    public class AuthenticatorClientFactory : IEndpointFactory<IAuthenticatorClient>, IFactory<IAuthenticatorClient>
    {
        readonly IServiceProvider _serviceProvider;
        readonly IServiceContext _context;

        public AuthenticatorClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// The name and details arguments are accepted but never used.
        /// </summary>
        public async Task<IAuthenticatorClient> Create(string node, string name = null, string details = null)
        {
            var result = new AuthenticatorClient(_context, node, _serviceProvider.GetService<ILogger<AuthenticatorClient>>());
            await result.Initialize();
            return result;
        }

        public IAuthenticatorClient Create()
        {
            var result = new AuthenticatorClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<AuthenticatorClient>>());
            // Blocks on Initialize so the synchronous factory interface can still return an
            // initialized client.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
