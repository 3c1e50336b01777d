/*
 * Registers the broker client factories and the client itself in the service collection, and
 * offers lookups for them. Because TryAdd is used, registrations made earlier take precedence and
 * calling AddMqttBrokerClient twice has no further effect. Each resolution of IMqttBrokerClient
 * produces a new, already initialized client for the local node.
 */
namespace Microsoft.Extensions.DependencyInjection
{
	using System;
	using Microsoft.Extensions.DependencyInjection.Extensions;
	using Brivimex.Service;
	using Brivimex.Service.MqttBroker.Client;

	public static class Xtensions
	{
		public static IServiceCollection AddMqttBrokerClient( this IServiceCollection @this )
		{
			// The two interfaces are registered separately, so each one resolves its own singleton
			// factory instance.
			@this.TryAddSingleton<IEndpointFactory<IMqttBrokerClient>,MqttBrokerClientFactory>();
			@this.TryAddSingleton<System.IFactory<IMqttBrokerClient>,MqttBrokerClientFactory>();

			// Transient lifetime means every resolution runs the blocking Create, which
			// initializes a fresh client each time.
			@this.TryAddTransient<IMqttBrokerClient>( serviceProvider => serviceProvider.GetRequiredService<System.IFactory<IMqttBrokerClient>>().Create() );

			return @this;
		}

		/// <summary>
		/// GetRequiredService throws if AddMqttBrokerClient was never called on the collection.
		/// </summary>
		public static IEndpointFactory<IMqttBrokerClient> GetMqttBrokerClientEndpointFactory( this IServiceProvider @this ) => @this.GetRequiredService<IEndpointFactory<IMqttBrokerClient>>();
		public static System.IFactory<IMqttBrokerClient> GetMqttBrokerClientFactory( this IServiceProvider @this ) => @this.GetRequiredService<System.IFactory<IMqttBrokerClient>>();
		public static IMqttBrokerClient GetMqttBrokerClient( this IServiceProvider @this ) => @this.GetRequiredService<IMqttBrokerClient>();
	}
}
