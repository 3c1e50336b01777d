/*
 * Creates a new Localizer on each Create call, using the culture the driver context holds at that
 * moment and the default culture named in IxrarenLocalizationOptions. Both overloads throw
 * CoreException when the context has no culture. Every localizer made here shares the one ICache
 * and logger given to the factory.
 */
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Globalization;

namespace dralaria.lib.core.module.services
{

    public class StringLocalizerFactory : IStringLocalizerFactory
    {
        private readonly IOptions<IxrarenLocalizationOptions> _options;
        private readonly IDriverContext _driverContext;
        private readonly ICache _cache;
        private readonly ILogger<StringLocalizerFactory> _logger;

        public StringLocalizerFactory(IDriverContext context, IOptions<IxrarenLocalizationOptions> options, ICache cache, ILogger<StringLocalizerFactory> logger)
        {
            _options = options;
            _driverContext = context;
            _cache = cache;
            _logger = logger;

        }
        public IStringLocalizer Create(Type resourceSource)
        {
            if (_driverContext.Culture == null)
            {
                throw new CoreException("Culture is empty", CoreError.SystemError);
            }
            // This is resolved on every call, so an unknown culture name in the options throws
            // here and not at startup.
            var default_culture = CultureInfo.GetCultureInfo(_options.Value.DefaultCulture);
            return new Localizer(resourceSource.Assembly.GetName().Name ?? "", _driverContext.Culture, default_culture, _cache, _logger);
        }

        public IStringLocalizer Create(string baseName, string location)
        {
            if (_driverContext.Culture == null)
            {
                throw new CoreException("Culture is empty", CoreError.SystemError);
            }
            var default_culture = CultureInfo.GetCultureInfo(_options.Value.DefaultCulture);
            // The base name takes the place that Create(Type) gives to an assembly name, so it
            // becomes the first part of the cache keys.
            return new Localizer(baseName, _driverContext.Culture, default_culture, _cache, _logger);
        }

    }
}
