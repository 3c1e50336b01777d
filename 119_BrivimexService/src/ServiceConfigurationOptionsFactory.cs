/*
 * Resolves a configuration object of the generic type for the options system by trying several
 * sources in turn until one yields a value. It tries the configured file path, or
 * configuration.json, relative to the current directory, then the bus through the service context.
 * After that it tries the same path relative to the entry assembly's directory and finally
 * relative to the directory of the assembly that defines the type. Registered configure and
 * post-configure actions run only on a found configuration; when every source fails, a warning is
 * logged and no configuration is built.
 */
using System;
using System.Collections.Generic;
using Brivimex.Bus.Mqtt;
using Microsoft.Extensions.Logging;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using System.Json.Serialization;

namespace Brivimex.Service
{
    public class ServiceConfigurationOptionsFactoryParameters<TConfiguration> : IServiceConfigurationOptionsFactoryParameters<TConfiguration>
    {
        /// <summary>
        /// When null, the factory uses the default file name configuration.json.
        /// </summary>
        public string?                          ConfigurationFilePath { get; set; }
    }
    public class ServiceConfigurationOptionsFactory<TConfiguraiton> : IOptionsFactory<TConfiguraiton>where TConfiguraiton : class, new()
    {
        public const string             ConfigurationFilePathDefault = "configuration.json";

        private readonly IServiceContext                            _context;
        private readonly IServiceConfigurationOptionsFactoryParameters<TConfiguraiton>  _factoryParameters;
        private readonly IEnumerable<IConfigureOptions<TConfiguraiton>>                 _setups;
        private readonly IEnumerable<IPostConfigureOptions<TConfiguraiton>>             _postConfigures;
        private readonly ILogger                                    _logger;
        public ServiceConfigurationOptionsFactory(IServiceContext context, IServiceConfigurationOptionsFactoryParameters<TConfiguraiton> factoryParameters, IEnumerable<IConfigureOptions<TConfiguraiton>> setups, IEnumerable<IPostConfigureOptions<TConfiguraiton>> postConfigures, ILogger<ServiceConfigurationOptionsFactory<TConfiguraiton>> logger)
        {
            _context                = context;
            _factoryParameters      = factoryParameters;
            _setups                 = setups;
            _postConfigures         = postConfigures;
            _logger                 = logger;
        }
        public TConfiguraiton Create(string name)
        {
            // Records each file path already tried, so later candidates that resolve to the same
            // string are not read again; for example, when the entry assembly lives in the current
            // directory, the third attempt is skipped.
            var configurationPaths = new HashSet<string>();

            var filePath = (_factoryParameters?.ConfigurationFilePath ?? ConfigurationFilePathDefault)
                                         .EnsureAbsolutePath(Environment.CurrentDirectory);
            var result = TryReadFromFile(filePath);
            configurationPaths.Add(filePath);

            if(result.IsNull())
            {
                try
                {
                    // Create is synchronous, so the bus read is waited on directly; any exception,
                    // including one from deserialization, is logged and the search moves on to the
                    // assembly directories.
                    var configurationDelivery   = _context.ConfigurationGetRaw().GetAwaiter().GetResult();
                    // A missing delivery or payload leaves result null through the
                    // null-conditional chain rather than throwing.
                    result                      = (TConfiguraiton?)configurationDelivery?.Payload?.FromJson<TConfiguraiton>();
                    if (result.IsNotNull())
                        _logger?.LogInformation("{configurationType} acquired configuration from bus", typeof(TConfiguraiton));
                    else
                        _logger?.LogInformation("no configuration from bus", typeof(TConfiguraiton));
                }
                catch(Exception exception)
                {
                    _logger?.LogError(exception, "exception reading configuration from bus");
                }
            }

            if (result.IsNull())
            {
                // The fallback paths reuse the same configured or default relative name; only the
                // base directory changes.
                filePath = (_factoryParameters?.ConfigurationFilePath ?? ConfigurationFilePathDefault)
                                        .EnsureAbsolutePath(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
                if (configurationPaths.Add(filePath))
                    result = TryReadFromFile(filePath);
            }
            if (result.IsNull())
            {
                filePath = (_factoryParameters?.ConfigurationFilePath ?? ConfigurationFilePathDefault)
                                        .EnsureAbsolutePath(Path.GetDirectoryName(typeof(TConfiguraiton).Assembly.Location));
                if (configurationPaths.Add(filePath))
                    result = TryReadFromFile(filePath);
            }

            if (result.IsNotNull())
            {
                foreach (var setup in _setups)
                {
                    // Same rule as the standard options factory: named setups get the name, and
                    // unnamed ones apply only under the default name.
                    if (setup is IConfigureNamedOptions<TConfiguraiton> namedSetup)
                        namedSetup.Configure(name, result);
                    else if (name == Options.DefaultName)
                        setup.Configure(result);
                }

                foreach (var post in _postConfigures)
                    post.PostConfigure(name, result);

                _logger?.LogInformation("{configurationType} resolved as {@configuration}", typeof(TConfiguraiton), result);
            }
            else
            {
                _logger?.LogWarning("no configuration is found");
            }
            return result;
        }
        private TConfiguraiton? TryReadFromFile(string filePath)
        {
            TConfiguraiton? result = default;
            if (File.Exists(filePath))
            {
                try
                {
                    result = Json.FromJsonFile<TConfiguraiton>(filePath);

                    _logger?.LogInformation("{configurationType} acquired configuration from file {filePath}", typeof(TConfiguraiton), filePath);
                }
                catch(Exception exception)
                {
                    _logger?.LogError(exception, "exception reading configuration from file {filePath}", filePath);
                }
            }
            else
            {
                _logger?.LogDebug("no configuration file at {filePath}", filePath);
            }
            return result;
        }
    }
}
