/*
 * Reads string, byte-array and JSON resources by resource type and entry name, and finds which
 * cultures a resource type has its own resource set for. Each lookup has an overload taking a
 * selector such as () => Strings.Title, whose declaring type and member name stand in for the type
 * and name; the selector itself is never run. Culture discovery is cached per type, and the
 * multi-culture string lookup reads every cached culture into one LocalizedString.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Json.Serialization;
using System.Linq.Expressions;
using System.Text;
using Newtonsoft.Json.Linq;

namespace System.Resources
{
    public static class ResourceLookup
    {
        /// <summary>
        /// A new ResourceManager is built on every call; a null culture means the current UI
        /// culture, and a missing entry gives null.
        /// </summary>
        public static string StringGet(Type resourceType, string resourceName, CultureInfo culture = null) =>
            new ResourceManager(resourceType).GetString(resourceName, culture);

        public static string StringGet(Expression<Func<string>> resourceEntrySelector, CultureInfo culture = null)
        {
            // Only a member-access body is accepted; a method call or a constant such as () => "x"
            // throws here.
            if (!(resourceEntrySelector.Body is MemberExpression memberExpression)) throw new ArgumentException("expression must select a property");
            Type resourceType = memberExpression.Member.DeclaringType;
            string resourceName = memberExpression.Member.Name;
            return StringGet(resourceType, resourceName, culture);
        }

        /// <summary>
        /// Entries that are missing or are not byte arrays give null through the as cast.
        /// </summary>
        public static byte[] BinaryGet(Type resourceType, string resourceName, CultureInfo culture = null) =>
            new ResourceManager(resourceType).GetObject(resourceName, culture) as byte[];

        public static byte[] BinaryGet(Expression<Func<byte[]>> resourceEntrySelector, CultureInfo culture = null)
        {
            if (!(resourceEntrySelector.Body is MemberExpression memberExpression)) throw new ArgumentException("expression must select a property");
            Type resourceType = memberExpression.Member.DeclaringType;
            string resourceName = memberExpression.Member.Name;
            return BinaryGet(resourceType, resourceName, culture);
        }

        public static JObject JObjectGet(Type resourceType, string resourceName, CultureInfo culture = null)
        {
            // Missing bytes short-circuit to null, and text whose parsed result is not a JObject
            // also gives null.
            byte[] bytes = BinaryGet(resourceType, resourceName, culture);
            return bytes?.ToUTF8String().FromJson() as JObject;
        }

        public static JObject JObjectGet(Expression<Func<byte[]>> resourceEntrySelector, CultureInfo culture = null)
        {
            if (!(resourceEntrySelector.Body is MemberExpression memberExpression)) throw new ArgumentException("expression must select a property");
            Type resourceType = memberExpression.Member.DeclaringType;
            string resourceName = memberExpression.Member.Name;
            return JObjectGet(resourceType, resourceName, culture);
        }

        /// <summary>
        /// Maps a resource type to the cultures found for it. The list is shared between callers,
        /// so changing it changes the cache.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, List<CultureInfo>> _availableCulturesCache = new ConcurrentDictionary<Type, List<CultureInfo>>();

        private static List<CultureInfo> AvailableCulturesPopulate(Type resourceType)
        {
            var cultures = new List<CultureInfo>();
            var manager = new ResourceManager(resourceType);
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
                try
                {
                    // tryParents is false, so a culture counts only when it has its own resources,
                    // not when it would fall back to a parent.
                    var resourceSet = manager.GetResourceSet(culture, true, false);
                    if (resourceSet.IsNotNull()) cultures.Add(culture);
                }
                catch (CultureNotFoundException) { }
            return cultures;
        }

        /// <summary>
        /// GetOrAdd may run the scan more than once if two threads ask for a new type at the same
        /// time, but only one list is kept.
        /// </summary>
        public static List<CultureInfo> AvailableCulturesGet(Type resourceType) => _availableCulturesCache.GetOrAdd(resourceType, AvailableCulturesPopulate);

        public static List<CultureInfo> AvailableCulturesGet<TResource>() => AvailableCulturesGet(typeof(TResource));

        public static LocalizedString AvailableCulturesStringGet(Type resourceType, string resourceName)
        {
            var builder = LocalizedString.Builder;
            var manager = new ResourceManager(resourceType);
            foreach (var culture in AvailableCulturesGet(resourceType))
            {
                // Every culture here has its own set, yet GetString still falls back to parent or
                // neutral resources when that set lacks the entry.
                var value = manager.GetString(resourceName, culture);
                builder.WithValue(value, culture);
            }
            return builder.Build();
        }

        public static LocalizedString AvailableCulturesStringGet<TResource>(string name) => AvailableCulturesStringGet(typeof(TResource), name);

        public static LocalizedString AvailableCulturesStringGet(Expression<Func<string>> resourceEntrySelector)
        {
            if (!(resourceEntrySelector.Body is MemberExpression memberExpression)) throw new ArgumentException("expression must select a property");
            Type resourceType = memberExpression.Member.DeclaringType;
            string resourceName = memberExpression.Member.Name;
            return AvailableCulturesStringGet(resourceType, resourceName);
        }
    }
}
