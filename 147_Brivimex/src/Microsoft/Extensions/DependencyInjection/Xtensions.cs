/*
 * Registers the telegram client factory and a transient client with the service collection, plus
 * helpers that resolve them from a provider.
 */
#region imports

using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service;
using Brivimex.Service.Notification.Telegram;

#endregion

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        #region methods

        public static IServiceCollection AddTelegramClient(this IServiceCollection @this)
        {
            // add telegram client factory
            @this.TryAddSingleton<IEndpointFactory<ITelegramClient>, TelegramClientFactory>();
            // TryAdd skips a service type that is already registered, so an earlier registration
            // wins and repeated calls are harmless. Each factory interface gets its own singleton
            // instance. Every ITelegramClient resolution below calls the blocking Create, building
            // and initializing a new client.
            @this.TryAddSingleton<IFactory<ITelegramClient>, TelegramClientFactory>();

            // add transient telegram client
            @this.TryAddTransient<ITelegramClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<ITelegramClient>>().Create());

            // exit
            return @this;
        }

        /// <summary>
        /// These helpers use GetRequiredService, which throws InvalidOperationException when the
        /// service is not registered.
        /// </summary>
        public static IEndpointFactory<ITelegramClient> GetTelegramClientEndpointFactory(this IServiceProvider @this) => @this.GetRequiredService<IEndpointFactory<ITelegramClient>>();

        public static IFactory<ITelegramClient> GetTelegramClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IFactory<ITelegramClient>>();

        public static ITelegramClient GetTelegramClient(this IServiceProvider @this) => @this.GetRequiredService<ITelegramClient>();

        #endregion
    }
}
