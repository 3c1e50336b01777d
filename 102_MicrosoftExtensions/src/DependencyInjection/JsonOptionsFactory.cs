/*
 * Builds options objects by deserializing the injected configuration through the JSON conversion,
 * then applying the registered configure and post-configure actions in that order.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using System.Collections.Generic;

    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Logging;
    using Microsoft.Extensions.Options;
    using Microsoft.Extensions.DependencyInjection;

    using Newtonsoft.Json.Linq;

    public class JsonOptionsFactory<TOptions> : IOptionsFactory<TOptions>
        where TOptions : class, new()
    {
        private readonly IConfiguration _configuration;

        private readonly IEnumerable<IConfigureOptions<TOptions>> _setups;

        private readonly IEnumerable<IPostConfigureOptions<TOptions>> _postConfigures;

        private readonly ILogger _logger;

        public JsonOptionsFactory(IConfiguration configuration, IEnumerable<IConfigureOptions<TOptions>> setups, IEnumerable<IPostConfigureOptions<TOptions>> postConfigures, ILogger<JsonOptionsFactory<TOptions>> logger = null)
        {
            _configuration = configuration;
            _setups = setups;
            _postConfigures = postConfigures;
            _logger = logger;
        }

        public TOptions Create(string name)
        {
            // Every name starts from the same configuration, so named instances differ only
            // through the setups and post-configures.
            var options = _configuration.FromJson<TOptions>();

            foreach (var setup in _setups)
            {
                // Named setups are called for every name and decide for themselves whether it
                // applies; plain setups run only for the default name.
                if (setup is IConfigureNamedOptions<TOptions> namedSetup)
                {
                    namedSetup.Configure(name, options);
                }
                else if (name == Options.DefaultName)
                {
                    setup.Configure(options);
                }
            }

            // Post-configures run after all setups and receive the name, so they see the fully
            // configured object.
            foreach (var post in _postConfigures)
            {
                post.PostConfigure(name, options);
            }

            return options;
        }
    }
}
