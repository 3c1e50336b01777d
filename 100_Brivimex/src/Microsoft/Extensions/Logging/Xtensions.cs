/*
 * Registers the MQTT logger provider on an ILoggingBuilder and binds its options to the provider's
 * logging configuration section, the one under the Mqtt alias.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging.Configuration;
using System;

namespace Microsoft.Extensions.Logging
{
    public static class Xtensions
    {
        public static ILoggingBuilder AddMqtt(this ILoggingBuilder @this, Action<Brivimex.Bus.Mqtt.Logging.MqttLoggerOptions> configure = null)
        {
            @this.AddConfiguration();

            // TryAddEnumerable keeps a repeated AddMqtt call from registering a second provider.
            @this.Services.TryAddEnumerable(ServiceDescriptor.Singleton<ILoggerProvider, Brivimex.Bus.Mqtt.Logging.MqttLoggerProvider>());
            LoggerProviderOptions.RegisterProviderOptions<Brivimex.Bus.Mqtt.Logging.MqttLoggerOptions, Brivimex.Bus.Mqtt.Logging.MqttLoggerProvider>(@this.Services);

            // The callback is applied on top of the configuration binding only when one is given.
            if (configure.IsNotNull()) @this.Services.Configure<Brivimex.Bus.Mqtt.Logging.MqttLoggerOptions>(configure);

            return @this;
        }
    }
}
