/*
 * Abstract attribute that records a resource key and provider type and passes lookups to
 * ResourceLookup, either for one culture or, through AvailableCulturesValueGet, as a
 * LocalizedString covering available cultures; there, a null key falls back to the stored one.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Resources;

namespace System
{
    public abstract class LocalizedStringAttribute : Attribute
    {
        public LocalizedStringAttribute(string resourceKey, Type providerType)
        {
            var (key, type) = (resourceKey, providerType);

            ResourceKey = key;
            ProviderType = type;
        }

        public string ResourceKey { get; }
        public Type ProviderType { get; }

        public string ValueGet(CultureInfo culture = null) => ResourceLookup.StringGet(ProviderType, ResourceKey, culture);

        public string ValueGet(string resourceKey, CultureInfo culture = null) => ResourceLookup.StringGet(ProviderType, resourceKey, culture);

        public LocalizedString AvailableCulturesValueGet(string resourceKey = null) => ResourceLookup.AvailableCulturesStringGet(ProviderType, resourceKey ?? ResourceKey);

        public string Value => ValueGet();

    }
}
