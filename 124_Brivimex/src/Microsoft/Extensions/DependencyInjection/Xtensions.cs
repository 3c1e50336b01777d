/*
 * Registers the authenticator client pieces in a service collection and offers shortcuts to
 * resolve them from a provider. Registrations use TryAdd, so an earlier registration of the same
 * service type is kept.
 */
using System;

using Microsoft.Extensions.DependencyInjection.Extensions;

using Brivimex.Authentication;
using Brivimex.Service;
using Brivimex.Service.Authenticator;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
	{
        public static IServiceCollection AddAuthenticatorClient(this IServiceCollection @this)
		{
			// The two TryAddSingleton calls each name an implementation type, so each factory
			// interface gets its own AuthenticatorClientFactory instance.
			@this.TryAddSingleton<IEndpointFactory<IAuthenticatorClient>, AuthenticatorClientFactory>();
			@this.TryAddSingleton<IFactory<IAuthenticatorClient>, AuthenticatorClientFactory>();
			// The client singleton is built lazily from the IFactory on first resolve, and the
			// IAuthenticator registration below is derived from that same client.
			@this.TryAddSingleton<IAuthenticatorClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<IAuthenticatorClient>>().Create());
			@this.TryAddSingleton<IAuthenticator>(serviceProvider => serviceProvider.GetRequiredService<IAuthenticatorClient>().As<IAuthenticator>());
			@this.AddMemoryCache();
			@this.TryAddSingleton<IUserPrincipalResolver, UserPrincipalResolver>();
			return @this;
		}

        public static IEndpointFactory<IAuthenticatorClient> GetAuthenticatorClientEndpointFactory(this IServiceProvider @this) => @this.GetRequiredService<IEndpointFactory<IAuthenticatorClient>>();
        public static IFactory<IAuthenticatorClient> GetAuthenticatorClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IFactory<IAuthenticatorClient>>();
        public static IAuthenticatorClient GetAuthenticatorClient(this IServiceProvider @this) => @this.GetRequiredService<IAuthenticatorClient>();
	}
}
