/*
 * Creates dtr manager clients for dependency injection; every Create call builds a new client and
 * awaits its Initialize, so callers receive a ready client and never share one.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using System;
using System.Threading.Tasks;

namespace Brivimex.Service.DtrHost
{
    public interface IDtrManagerClientFactory
    {
        Task<IDtrManagerClient> Create(string node = null);
    }

    public class DtrManagerClientFactory : IDtrManagerClientFactory, IEndpointFactory<IDtrManagerClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public DtrManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IDtrManagerClient> Create(string node)
        {
            // GetService yields null when no logger is registered, which the client's optional
            // logger parameter also accepts.
            var result = new DtrManagerClient(_context, node, _serviceProvider.GetService<ILogger<DtrManagerClient>>());
            await result.Initialize();
            return result;
        }

        /// <summary>
        /// The generic factory form ignores name and details and forwards only node.
        /// </summary>
        Task<IDtrManagerClient> IEndpointFactory<IDtrManagerClient>.Create(string node, string name, string details) => Create(node);
    }
}
