/*
 * Registers the mailer client factories and a transient client with dependency injection. It also
 * adds host-builder and service-provider shortcuts, and the Get helpers work only after
 * AddMailClient or AddMailerClient has run.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service;
using Brivimex.Service.Notification.Mailer;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        public static IHostBuilder AddMailClient(this IHostBuilder @this)
            => @this.ConfigureServices(serviceCollection => serviceCollection.AddMailerClient());
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    ///     Publics extensions methods.
    /// </summary>
    public static class Xtensions
    {
        public static IServiceCollection AddMailerClient(this IServiceCollection @this)
        {
            // TryAdd keeps any earlier registration. The two factory interfaces are registered
            // separately, so each gets its own MailerClientFactory singleton.
            @this.TryAddSingleton<IEndpointFactory<IMailerClient>, MailerClientFactory>();
            @this.TryAddSingleton<IFactory<IMailerClient>, MailerClientFactory>();
            // Each resolution builds a new client on the current service's node and initializes it
            // synchronously through the factory.
            @this.TryAddTransient<IMailerClient>(serviceProvider =>
                serviceProvider.GetRequiredService<IFactory<IMailerClient>>().Create());

            return @this;
        }

        /// <summary>
        /// GetRequiredService throws when the requested service was never registered.
        /// </summary>
        public static IEndpointFactory<IMailerClient> GetMailClientEndpointFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IMailerClient>>();

        public static IFactory<IMailerClient> GetMailClientFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IMailerClient>>();

        public static IMailerClient GetMailClient(this IServiceProvider @this)
            => @this.GetRequiredService<IMailerClient>();
    }
}
