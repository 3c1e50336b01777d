/*
 * Builds one IBrivimexClient per call, each backed by its own newly built host whose container
 * holds an MQTT client set up for the given endpoint and credentials. The caller's provider
 * supplies only the logger factory and the client logger, so log output goes wherever the caller's
 * logging is configured. The host is built but not started here. The returned client owns it and
 * disposes it.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using System;

namespace Brivimex.Client
{
	public class BrivimexClientFactory : IBrivimexClientFactory
	{
        private readonly IServiceProvider _services;
		
        public BrivimexClientFactory(IServiceProvider services)
        {
            _services = services;
        }

        public IBrivimexClient Create(IPEndPoint endpoint, string login, string password)
        {
            var host = this.CreateHostBuilder(endpoint, login, password).Build();

            // GetService returns null when no logger is registered, and the client's constructor
            // accepts that.
            return new BrivimexClient(host, _services.GetService<ILogger<BrivimexClient>>());
        }

        private IHostBuilder CreateHostBuilder(IPEndPoint endpoint, string login, string password)
		{
            return new HostBuilder()
                .UseContentRoot(Environment.CurrentDirectory)
                .ConfigureHostConfiguration(configurationBuilder =>
                    configurationBuilder.SetBasePath(Environment.CurrentDirectory).AddEnvironmentVariables(prefix: "DOTNET_"))
                .ConfigureAppConfiguration((hostingContext, configurationBuilder) =>
                {
                    configurationBuilder.SetBasePath(Environment.CurrentDirectory);
                })
                .UseDefaultServiceProvider((context, options) =>
                    options.ValidateScopes = context.HostingEnvironment.IsDevelopment())
                .ConfigureServices((hostContext, services) => services
                    .AddSingleton(_services.GetService<ILoggerFactory>())
                    .AddOptions<ServiceParameters>().Configure((parameters) =>
                        {
                            // The name comes from the process ID, so every client created in the
                            // same process gets the same service name, for example client_4212 for
                            // process 4212.
                            parameters.BRIVIMEX_SERVICE_NAME = $"client_{System.Diagnostics.Process.GetCurrentProcess().Id}";
                        }).Services
                    .AddSingleton<IOptionsFactory<MqttConnectionConfiguration>, MqttConnectionConfigurationOptionsFactory>()
                    .AddSingleton<IFactory<IMqttClient>, MqttClientFactory>()
					.Configure<MqttConnectionConfiguration>((configuration) =>
                    {
                        configuration.TcpServer.Address = endpoint.Address.ToString();
                        configuration.TcpServer.Port = endpoint.Port;
                        // TLS is always on, because the endpoint carries nothing that could switch
                        // it off.
                        configuration.TcpServer.Tls = true;
                        configuration.Login = login;
                        configuration.Password = password;
                    })
                    .AddSingleton((serviceProvider) => serviceProvider.GetService<IFactory<IMqttClient>>().Create())
                    .AddSingleton<IServiceContext, ServiceContext>()
                )
                .ConfigureServices((hostContext, services) => new ServicesConfiguration().Configure(hostContext, services));
		}
	}
}
