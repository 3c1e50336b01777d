/*
 * Creates MQTT clients from the service's signature, the bound connection configuration and the
 * container's logger factory, and ties each client's shutdown to the host lifetime: every Create
 * call registers its own ApplicationStopping callback that tells that client to stop maintaining
 * its connection.
 */
using System;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Hosting;

namespace Brivimex.Service
{
    public class MqttClientFactory : IFactory<IMqttClient>
    {
        private readonly IServiceProvider           _serviceProvider;

        private readonly MqttConnectionConfiguration    _mqttConnectionConfiguration;
        private readonly ServiceParameters              _serviceParameters;
        public MqttClientFactory(IServiceProvider serviceProvider, IOptions<MqttConnectionConfiguration> mqttConnectionConfigurationOptions, IOptions<ServiceParameters> serviceParametersOptions)
        {
            _serviceProvider                = serviceProvider;
            _mqttConnectionConfiguration    = mqttConnectionConfigurationOptions.Value;
            _serviceParameters              = serviceParametersOptions.Value;
        }
        public IMqttClient Create()
        {
            var result = MqttClient.Create(_serviceParameters.SignatureGet(), _mqttConnectionConfiguration, _serviceProvider.GetService<ILoggerFactory>());

            var applicationLifeTime = _serviceProvider.GetRequiredService<IHostApplicationLifetime>();
            applicationLifeTime.ApplicationStopping.Register(() =>
            {
                // The registered callback is synchronous, so the asynchronous stop is started on
                // the thread pool with Task.Run instead of being awaited here.
                Task.Run(async () =>
                {
                    await result.StopMaintainingConnection();
                }).NoWait();
            });

            return result;
        }
    }
}
