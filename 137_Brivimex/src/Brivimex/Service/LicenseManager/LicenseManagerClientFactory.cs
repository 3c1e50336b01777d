/*
 * Builds license provider and license manager clients and awaits each one's Initialize before
 * returning it, so callers get ready endpoints. The endpoint-factory methods target a given node.
 * The parameterless methods target the service's own node and block until initialization ends.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Service.LicenseManager;

internal class LicenseManagerClientFactory : 
    IEndpointFactory<ILicenseProviderClient>, IFactory<ILicenseProviderClient>,
    IEndpointFactory<ILicenseManagerClient>, IFactory<ILicenseManagerClient>
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IServiceContext _context;

    public LicenseManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
    {
        _serviceProvider = serviceProvider;
        _context = context;
    }

    /// <summary>
    /// name and details are not used; only node reaches the client. GetService returns null when no
    /// logger is registered, and the client constructors accept null as their default logger.
    /// </summary>
    async Task<ILicenseProviderClient> IEndpointFactory<ILicenseProviderClient>.Create(string node, string name, string details)
    {
        var result = new LicenseProviderClient(_context, node, _serviceProvider.GetService<ILogger<LicenseProviderClient>>());
        await result.Initialize();
        return result;
    }
    
    ILicenseProviderClient IFactory<ILicenseProviderClient>.Create()
    {
        var result = new LicenseProviderClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<LicenseProviderClient>>());
        // GetAwaiter().GetResult() blocks the calling thread and rethrows an Initialize failure as
        // that exception itself rather than as an AggregateException.
        result.Initialize().GetAwaiter().GetResult();
        return result;
    }

    async Task<ILicenseManagerClient> IEndpointFactory<ILicenseManagerClient>.Create(string node, string name, string details)
    {
        var result = new LicenseManagerClient(_context, node, _serviceProvider.GetService<ILogger<LicenseManagerClient>>());
        await result.Initialize();
        return result;
    }
    
    ILicenseManagerClient IFactory<ILicenseManagerClient>.Create()
    {
        var result = new LicenseManagerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<LicenseManagerClient>>());
        result.Initialize().GetAwaiter().GetResult();
        return result;
    }
}
