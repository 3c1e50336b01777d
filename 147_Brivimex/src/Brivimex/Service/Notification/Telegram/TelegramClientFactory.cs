/*
 * Builds telegram clients for dependency injection in two ways: an async Create for an explicit
 * node, and a blocking Create that targets the node of the injected service context. Both share
 * the injected context, take a logger from the service provider and finish Initialize before
 * returning the client.
 */
#region imports

using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

#endregion

namespace Brivimex.Service.Notification.Telegram
{
    #region internals

    internal class TelegramClientFactory : IEndpointFactory<ITelegramClient>, IFactory<ITelegramClient>
    {
        #region constructors

        public TelegramClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        #endregion

        #region properties / members

        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        #endregion

        #region methods

        public async Task<ITelegramClient> Create(string node, string name = null, string details = null)
        {
            // GetService returns null when no logger is registered, which the client constructor
            // accepts.
            var result = new TelegramClient(_context, node, _serviceProvider.GetService<ILogger<TelegramClient>>());

            // done
            await result.Initialize();
            return result;
        }

        public ITelegramClient Create()
        {
            // Blocks on Initialize below, so callers that cannot await still receive a ready
            // client.
            var result = new TelegramClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<TelegramClient>>());

            // done
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }

        #endregion
    }

    #endregion
}
