/*
 * Produces the MQTT connection configuration for the options system by reading the first parseable
 * JSON file among a short list of candidate locations, and falls back to a default-constructed
 * configuration when none works. The result, from a file or the default, then passes through the
 * registered configure actions and post-configure actions the same way the standard options
 * factory applies them. Because those actions run after loading, settings they make take effect
 * over values read from disk.
 */
using System;
using Brivimex.Bus.Mqtt;
using Microsoft.Extensions.Logging;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Options;
using System.Json.Serialization;
using System.Collections.Generic;

namespace Brivimex.Service
{
    public class MqttConnectionConfigurationOptionsFactory : IOptionsFactory<MqttConnectionConfiguration>
    {
        public const string ConfigurationFileName = "mqtt_configuration.json";

        private readonly ServiceParameters                          _serviceParameters;
        private readonly IEnumerable<IConfigureOptions<MqttConnectionConfiguration>>        _setups;
        private readonly IEnumerable<IPostConfigureOptions<MqttConnectionConfiguration>>    _postConfigures;
        private readonly ILogger                                _logger;
        public MqttConnectionConfigurationOptionsFactory(IOptions<ServiceParameters> serviceParametersOptions, IEnumerable<IConfigureOptions<MqttConnectionConfiguration>> setups, IEnumerable<IPostConfigureOptions<MqttConnectionConfiguration>> postConfigures, ILogger<MqttConnectionConfigurationOptionsFactory> logger)
        {
            _serviceParameters      = serviceParametersOptions.Value;
            _setups                 = setups;
            _postConfigures         = postConfigures;
            _logger                 = logger;
        }
        public MqttConnectionConfiguration Create(string name)
        {
            MqttConnectionConfiguration? result = null;
            
            // Candidates are checked in list order: the current directory, then the executing
            // assembly's directory when it differs, then the path from the service parameters. For
            // example, with both directories at /app only two paths are tried, and a valid file in
            // /app wins over the explicit path.
            var configurationLocations = new List<string>
            {
                Path.Combine(Environment.CurrentDirectory, ConfigurationFileName)
            };
            var assemblyCurrentDirecory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (assemblyCurrentDirecory.IsNotNullOrWhitespace() && assemblyCurrentDirecory != Environment.CurrentDirectory)
                configurationLocations.Add(Path.Combine(assemblyCurrentDirecory, ConfigurationFileName));

            if (_serviceParameters.MqttConfigurationPathGet().IsNotNullOrWhitespace())
                configurationLocations.Add(Path.GetFullPath(_serviceParameters.MqttConfigurationPathGet()));

            foreach(var filePath in configurationLocations)
            {
                if (File.Exists(filePath))
                {
                    try
                    {
                        // A file that exists but fails to parse is logged and skipped, so the loop
                        // goes on to the next candidate; the break only runs after a successful
                        // read.
                        result = Json.FromJsonFile<MqttConnectionConfiguration>(filePath);
                        _logger?.LogInformation("acquired MQTT configuration from local file {filePath}", filePath);
                        break;
                    }
                    catch(Exception exception)
                    {
                        _logger?.LogError(exception, "exception when reading MQTT configuration from local file {filePath}", filePath);
                    }
                }
                else
                {
                    _logger?.LogDebug("no MQTT configuration local file {filePath}", filePath);
                }
            }

            if (result.IsNull())
            {
                _logger?.LogWarning("no MQTT configuration found, using default");
                result = new MqttConnectionConfiguration();
            }

            foreach (var setup in _setups)
            {
                // Named setups receive the name and decide for themselves whether to apply;
                // unnamed setups apply only to the default options name, while the post-configures
                // below always run with the name.
                if (setup is IConfigureNamedOptions<MqttConnectionConfiguration> namedSetup)
                    namedSetup.Configure(name, result);
                else if(name == Options.DefaultName)
                    setup.Configure(result);
            }

            foreach (var post in _postConfigures)
                post.PostConfigure(name, result);

            return result;
        }
    }
}
