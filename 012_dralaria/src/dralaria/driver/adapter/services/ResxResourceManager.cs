/*
 * Adapts an IStringLocalizer to the ResourceManager API, so name lookups return the localizer's
 * strings.
 */
using System.Globalization;
using System.Resources;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.adapter.services
{
    /// <summary>
    /// Resource manager backed by a string localizer.
    /// </summary>
    internal class ResxResourceManager : ResourceManager
    {
        private readonly IStringLocalizer _localizer;
        public ResxResourceManager(IStringLocalizer localizer)
        {
            _localizer = localizer;
        }

        public override string GetString(string name)
        {
            return _localizer[name];
        }

        /// <summary>
        /// The culture argument is ignored, so this lookup is the same as the name-only overload.
        /// </summary>
        public override string GetString(string name, CultureInfo culture)
        {
            return GetString(name );
        }
    }
}
