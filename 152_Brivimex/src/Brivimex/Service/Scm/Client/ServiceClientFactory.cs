/*
 * Builds a client for one named service on an optional node. It awaits the client's initialization
 * before returning it, so callers only receive initialized clients.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service.Scm;

namespace Brivimex.Service.Scm.Client;

internal class ServiceClientFactory : IServiceClientFactory
{
    private readonly IServiceContext _context;

    #region CONSTRUCTORS

    /// <summary>
    /// Build the ServiceClientFactory object.
    /// </summary>
    /// <param name="context">Service context used to create the clients.</param>
    public ServiceClientFactory(IServiceContext context) 
    {
        _context = context;
    }

    #endregion CONSTRUCTORS

    public async Task<IServiceClient> Create(string name, string? node = default)
    {
        var result = new ServiceClient
        (
            _context,
            name,
            node,
            _context.ServiceProvider.GetService<ILogger<ServiceClient>>()!
        );
        await result.Initialize();
        return result;
    }
}
