/*
 * Builds mailer clients and runs Initialize on each before handing it out. The logger comes from
 * the service provider and is null when none is registered.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Service.Notification.Mailer
{
    class MailerClientFactory : IEndpointFactory<IMailerClient>, IFactory<IMailerClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public MailerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// Asynchronous variant for an explicitly chosen node; the client's initialization is
        /// awaited before it is returned.
        /// </summary>
        public async Task<IMailerClient> Create(string node, string name = null, string details = null)
        {
            var result = new MailerClient(_context, node, _serviceProvider.GetService<ILogger<MailerClient>>());
            await result.Initialize();
            return result;
        }

        /// <summary>
        /// Synchronous variant used by the transient registration: it targets the node in the
        /// current service's own signature and blocks until Initialize completes.
        /// </summary>
        public IMailerClient Create()
        {
            var result = new MailerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<MailerClient>>());
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
