namespace Microsoft.Extensions.DependencyInjection
{
    using System;
    using Microsoft.Extensions.DependencyInjection.Extensions;
    using Brivimex.Service;
    using Brivimex.Service.MqttQueue;

    /// <summary>
    /// Defines extensions for service collections.
    /// </summary>
    public static class Xtensions
    {
        /// <summary>
        /// Adds MQTT queue client services to the service provider.
        /// </summary>
        /// <param name="this">
        /// The extended <see cref="IServiceCollection"/>.
        /// </param>
        /// <returns>
        /// The extended <see cref="IServiceCollection"/>.
        /// </returns>
        public static IServiceCollection AddMqttQueueClient(this IServiceCollection @this)
        {
            // register queue manager endpoint factory
            @this.TryAddSingleton<IEndpointFactory<IMqttQueueManagerClient>, MqttQueueManagerClientFactory>();

            // register queue manager client factory
            @this.TryAddSingleton<IFactory<IMqttQueueManagerClient>, MqttQueueManagerClientFactory>();

            // register queue manager client
            @this.TryAddTransient<IMqttQueueManagerClient>(
                serviceProvider => serviceProvider
                .GetRequiredService<IFactory<IMqttQueueManagerClient>>()
                .Create());

            // register queue client factory
            @this.TryAddSingleton<IMqttQueueClientFactory, MqttQueueClientFactory>();

            // Every registration above uses TryAdd, so calling this twice, or after a caller has
            // already registered its own implementation of any of these services, keeps the first
            // registration and adds no duplicate. Both the endpoint factory and the manager client
            // factory map to MqttQueueManagerClientFactory but as two separate singleton
            // registrations, so the container builds two distinct instances rather than sharing
            // one. The manager client is transient: each resolution calls Create on the singleton
            // factory, so callers get a fresh client every time and should not expect state to
            // carry over between resolutions. Returning the collection allows chaining further
            // registrations.
            return @this;
        }

        /// <summary>
        /// Gets the MQTT queue manager client endpoint factory.
        /// </summary>
        /// <param name="this">
        /// The extended <see cref="IServiceProvider"/>.
        /// </param>
        /// <returns>
        /// The registered <see cref="IEndpointFactory{T}"/> of <see cref="IMqttQueueManagerClient"/>.
        /// </returns>
        public static IEndpointFactory<IMqttQueueManagerClient> GetMqttQueueManagerClientEndpointFactory(
            this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IMqttQueueManagerClient>>();

        /// <summary>
        /// Gets the MQTT queue manager client factory.
        /// </summary>
        /// <param name="this">
        /// The extended <see cref="IServiceProvider"/>.
        /// </param>
        /// <returns>
        /// The registered <see cref="IFactory{T}"/> of <see cref="IMqttQueueManagerClient"/>.
        /// </returns>
        public static IFactory<IMqttQueueManagerClient> GetMqttQueueManagerClientFactory(
            this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IMqttQueueManagerClient>>();

        /// <summary>
        /// Gets the MQTT queue manager client.
        /// </summary>
        /// <param name="this">
        /// The extended <see cref="IServiceProvider"/>.
        /// </param>
        /// <returns>
        /// The transient <see cref="IMqttQueueManagerClient"/>.
        /// </returns>
        public static IMqttQueueManagerClient GetMqttQueueManagerClient(
            this IServiceProvider @this)
            => @this.GetRequiredService<IMqttQueueManagerClient>();
    }
}
