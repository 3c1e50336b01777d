using System.Collections.Generic;
using System.Globalization;

namespace Brivimex.Service.Informer.Client.WellKnown
{
    /// <summary>
    /// List of main entries required to work
    /// </summary>
    public interface IWellKnownEntriesList
    {
        /// <summary>
        /// Cache for the default culture; used when the caller names no culture.
        /// </summary>
        IWellKnownEntriesCache DefaultCulture { get; }

        /// <summary>
        /// Gives the cache for a given culture; entries are localized per culture.
        /// </summary>
        IWellKnownEntriesCache this[CultureInfo culture] { get; }
    }
}
