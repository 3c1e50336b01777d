/*
 * Builds a client for a single service instance, identified by a NameInstance, from the shared
 * context, an optional node and an optionally resolved logger.
 */
namespace Brivimex.Service.Scm.Client;

using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.Service.Scm;

internal class ServiceInstanceClientFactory : IServiceInstanceClientFactory
{
    private readonly IServiceContext _context;

    #region CONSTRUCTORS

    /// <summary>
    /// Build the ServiceInstanceClientFactory object.
    /// </summary>
    /// <param name="context">Service context used to create the clients.</param>
    public ServiceInstanceClientFactory(IServiceContext context) 
    {
        _context = context;
    }

    #endregion CONSTRUCTORS

    public async Task<IServiceInstanceClient> Create(NameInstance instanceName, string? node = default)
    {
        var result = new ServiceInstanceClient
        (
            _context,
            instanceName,
            node,
            _context.ServiceProvider.GetService<ILogger<ServiceInstanceClient>>()!
        );
        // Initialization is awaited here so the returned client is ready to use. If it throws, the
        // exception propagates out of Create and no client is returned.
        await result.Initialize();
        return result;
    }
}
