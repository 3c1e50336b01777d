/*
 * Creates initialized SCM clients from the shared service context. One path is awaited and works
 * for any node; the other blocks and is bound to the context's own node.
 */
using Microsoft.Extensions.DependencyInjection;
using Brivimex;
using Brivimex.Service.Scm;

namespace Brivimex.Service.Scm.Client;

using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

internal class ScmClientFactory : IScmClientFactory, IFactory<IScmClient>
{
    private readonly IServiceContext _context;

    #region CONSTRUCTORS

    /// <summary>
    /// Build the ScmClientFactory object.
    /// </summary>
    /// <param name="context">Service context used to create the clients.</param>
    public ScmClientFactory(IServiceContext context) 
    {
        _context = context;
    }

    #endregion CONSTRUCTORS

    public async Task<IScmClient> Create(string? node = default)
    {
        // The logger lookup is optional, so a missing registration passes null, which the client's
        // constructor accepts.
        var result = new ScmClient(_context, node, _context.ServiceProvider.GetService<ILogger<ScmClient>>());
        await result.Initialize();
        return result;
    }

    public IScmClient Create()
    {
        var result = new ScmClient(_context, _context.ServiceSignature.Node, _context.ServiceProvider.GetService<ILogger<ScmClient>>());
        // Blocks on Initialize so this overload can return synchronously; it backs the transient
        // IScmClient registration.
        result.Initialize().GetAwaiter().GetResult();
        return result;
    }
}
