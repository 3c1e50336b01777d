namespace Microsoft.Extensions.Hosting
{
    using Microsoft.Extensions.DependencyInjection;
    using Brivimex.Service;

    /// <summary>
    /// Defines extensions for hosts builders.
    /// </summary>
    public static class Xtensions
    {
        /// <summary>
        /// Adds MQTT queue client services to the host.
        /// </summary>
        /// <param name="this">
        /// The extended <see cref="IHostBuilder"/>.
        /// </param>
        /// <returns>
        /// The extended <see cref="IHostBuilder"/>.
        /// </returns>
        public static IHostBuilder AddMqttQueueClient(
            this IHostBuilder @this)
            => @this.ConfigureServices(serviceCollection => serviceCollection.AddMqttQueueClient());
    }
}
