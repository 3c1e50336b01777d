/*
 * Serves localized strings for one assembly and culture through ResourceStringLocalizer, keeping
 * plain lookups in the shared ICache. Localizer<T> takes the assembly from T and the culture from
 * the driver context, while the non-generic class gets both passed in. When the asked key is
 * missing, every string of the culture is stored first, and then the asked name is read.
 */
using dralaria.boilerplate.common.localization;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Globalization;

namespace dralaria.lib.core.module.services
{
    internal class Localizer<T> : Localizer, IStringLocalizer<T>
    {
        /// <summary>
        /// Throws CoreException when the context has no culture, and CultureInfo.GetCultureInfo
        /// throws if the configured default culture name is unknown.
        /// </summary>
        public Localizer(IDriverContext context, IOptions<IxrarenLocalizationOptions> options, ICache cache, ILogger<StringLocalizerFactory> logger) :
            base(typeof(T).Assembly.GetName().Name ?? "", context.Culture ?? throw new CoreException("Culture is empty", CoreError.SystemError), CultureInfo.GetCultureInfo(options.Value.DefaultCulture), cache, logger)
        {
        }
    }

    internal class Localizer : ResourceStringLocalizer, IStringLocalizer
    {
        private readonly ICache _cache;
        private readonly ILogger<StringLocalizerFactory> _logger;

        public Localizer(string asmName, CultureInfo culture, CultureInfo defaultCulture,
            ICache cache,
            ILogger<StringLocalizerFactory> logger) : base(asmName, culture, defaultCulture)
        {
            _cache = cache;
            _logger = logger;
        }

        protected override LocalizedString Get(string name)
        {
            // Keys are built per assembly, culture and name, so each culture of one assembly has
            // its own cache entry.
            var cacheKey = Path.Combine(this.Asm, this.Culture.Name, "resource", name);
            // For Asm "App", culture "de-DE" and name "Title" the key is
            // "App/de-DE/resource/Title" on Unix. The loop below builds its keys the same way, so
            // the stored entries match later lookups.
            if (_cache.Get<LocalizedString>(cacheKey) == null)
            {
                var all_strings = this.GetAllStrings(false);
                foreach (var s in all_strings)
                {
                    var cKey = Path.Combine(this.Asm, this.Culture.Name, "resource", s.Name);
                    _cache.Set(cKey, s);
                }
            }
            _logger.LogTrace("Assembly {Asm} ask resource: {name}", this.Asm, name);
            // A name that the bulk load did not store is read through LoadString by the factory
            // overload.
            return _cache.Get(cacheKey, () => LoadString(name));
        }
        protected override LocalizedString Get(string name, params object[] arguments)
        {
            if (_logger.IsEnabled(LogLevel.Trace))
            {
                var count_args = arguments.Length;
                _logger.LogTrace("Assembly {Asm} ask resource: {name}, count args {countArgs}", this.Asm, name, count_args);
            };
            // Lookups with arguments are not cached here.
            return base.Get(name, arguments);
        }
    }
}
