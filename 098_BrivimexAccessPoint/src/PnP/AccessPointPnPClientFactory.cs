/*
 * Builds PnP clients for an optional node, with a logger taken from the service context, and
 * awaits Initialize before returning, so callers receive an initialized client.
 */
using System;
using System.Threading.Tasks;
using Brivimex.Service;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.AccessPoint.PnP;

class AccessPointPnPClientFactory : IAccessPointPnPClientFactory
{
    private readonly IServiceContext _context;

    public AccessPointPnPClientFactory(IServiceContext context)
    {
        _context = context;
    }

    public async Task<IAccessPointPnPClient> Create(string node = null)
    {
        var result = new AccessPointPnPClient(_context, node, logger: _context.ServiceProvider.GetService<ILogger<AccessPointPnPClient>>());
        await result.Initialize();
        return result;
    }
}
