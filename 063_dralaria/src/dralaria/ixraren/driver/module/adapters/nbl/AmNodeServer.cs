/*
 * Finds the node that holds the IXRARENAccessManager license lease and stores its name in the
 * driver context. It asks the domain service for all nodes and the license service for each node's
 * restrictions. ObtainAccountManagerNode checks its inputs, lets one caller in at a time through a
 * one-slot semaphore and retries the private search. The search sets _obtained, and after that
 * later callers get the context's stored value without a new search.
 */
using dralaria.boilerplate.client.module;
using dralaria.boilerplate.client.module.credentials;
using dralaria.lib.driver.utility;
using dralaria.primitives.service.interfaces;
using Norvivio.Bl.Domain;
using Norvivio.Bl.License;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.ixraren.driver.module.adapters.nbl;

public class AmNodeServer : BaseGrpcClient, IDisposable
{
    private readonly DomainService.DomainServiceClient? _domainClient;
    private readonly LicenseService.LicenseServiceClient? _licenseClient;
    /// <summary>
    /// One permit means only one search runs at a time, and callers that wait see _obtained once it
    /// is set.
    /// </summary>
    private readonly SemaphoreSlim _slim = new(1, 1);
    private IDriverContext _context;
    private bool _obtained;

    public AmNodeServer(IOptions<Credentials> credential, ILogger<AmNodeServer> logger, IDriverContext context)
        : base(credential, logger)
    {
        _context = context;
        // Both clients stay null when the base class provides no channel, and the public method
        // then returns an empty string.
        if (Channel != null)
        {
            _domainClient = new DomainService.DomainServiceClient(Channel);
            _licenseClient = new LicenseService.LicenseServiceClient(Channel);
        }
    }

    public async ValueTask<string> ObtainAccountManagerNode(CancellationToken token)
    {
        if (String.IsNullOrEmpty(_context.ContextUID))
        {
            Logger.LogInformation("[{0}] Check AM server. Has no context", nameof(AmNodeServer));
            return "";
        }

        Logger.LogInformation("[{0}] Check AM server. Request nodes", nameof(AmNodeServer));
        if (_domainClient == null || _licenseClient == null)
        {
            Logger.LogInformation("[{0}] Check AM server. Has no context", nameof(AmNodeServer));
            return "";
        }

        await _slim.WaitAsync(token);
        // The semaphore is released on every exit path, including returns from inside the loop and
        // cancellation during the delay.
        using var defer = Defer.Make(() => { _slim.Release(); });

        // This is also true after a search found no match, so later calls return the stored value
        // instead of searching again.
        if (_obtained)
        {
            return _context.GetAccountManagerNode();
        }

        // Up to four attempts are made. An empty result or an exception leads to a five-second
        // wait, even after the last attempt, so a complete miss takes about twenty seconds.
        for (var i = 1; i < 5; i++)
        {
            try
            {
                var server = await obtainAccountManagerNode(token);
                if (server is { Length: > 0 })
                {
                    return server;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Obtain nodes has been failed");
            }

            await Task.Delay(TimeSpan.FromSeconds(5), token);
        }

        Logger.LogInformation("[{0}] AccessManager manager not found", nameof(AmNodeServer));
        return "";
    }

    private async ValueTask<string> obtainAccountManagerNode(CancellationToken token)
    {
        if (_domainClient == null || _licenseClient == null)
        {
            return "";
        }

        var response = await _domainClient.ListNodesAsync(new ListNodesRequest(), null, null, default);
        foreach (var node in response.Nodes)
        {
            var limitRequest = new GetNodeRestrictionsRequest();
            limitRequest.Nodes.Add(new Node { Name = node.NodeName });
            var limits = _licenseClient.GetNodeRestrictions(limitRequest, null, null, default);
            await foreach (var limit in limits.ResponseStream.ReadAllAsync(token))
            {
                // The first lease with this feature wins, and the remaining nodes are not queried.
                if (limit.Restrictions.Acquired.LeasesInfo_.Any(x => x.Feature == "IXRARENAccessManager"))
                {
                    _obtained = true;
                    Logger.LogInformation("AccessManager manager has been found on node: {Name}", limit.NodeRef.Name);
                    _context.SetAccountManagerNode(limit.NodeRef.Name);
                    return _context.GetAccountManagerNode();
                }
            }
        }

        _obtained = true;
        return "";
    }

    public void Dispose()
    {
        _slim.Dispose();
    }
}
