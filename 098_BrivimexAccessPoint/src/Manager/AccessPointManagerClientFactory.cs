/*
 * Creates manager clients from a shared service context, takes the logger from its service
 * provider, and awaits Initialize before returning the client.
 */
using System;
using System.Threading.Tasks;
using Brivimex.Service;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.AccessPoint.Manager;

class AccessPointManagerClientFactory : IAccessPointManagerClientFactory
{
    private readonly IServiceContext _context;

    public AccessPointManagerClientFactory(IServiceContext context)
    {
        _context = context;
    }

    public async Task<IAccessPointManagerClient> Create(EndpointSignature signature)
    {
        // GetService returns null when no logger is registered, and the client then gets a null
        // logger.
        var result = new AccessPointManagerClient(_context, signature, null, logger: _context.ServiceProvider.GetService<ILogger<AccessPointManagerClient>>());
        await result.Initialize();
        return result;
    }
}
