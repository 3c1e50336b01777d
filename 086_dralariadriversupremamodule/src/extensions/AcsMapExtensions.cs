/*
 * Builds lookup keys for departments, levels and time zones. Each key is a non-blank string
 * "external_id" from the item's additional parameters if there is one, else its non-blank Uid,
 * else null.
 */
using dralaria.boilerplate.common.models;
using dralaria.boilerplate.data.model;
using System.Collections.Generic;

namespace dralaria.driver.suprema.module.extensions
{
    internal static class AcsMapExtensions
    {
        public static string GetAcsMapKey(this Department department)
        {
            return getMapKey(department.Uid, department.AdditionalParams);
        }

        public static string GetAcsMapKey(this Level level)
        {
            return getMapKey(level.Uid, level.AdditionalParams);
        }

        public static string GetAcsMapKey(this Timezone timezone)
        {
            return getMapKey(timezone.Uid, timezone.AdditionalParams);
        }

        /// <summary>
        /// Returns null when the key is missing, its value is not a string, or the string is blank.
        /// A null dictionary throws NullReferenceException.
        /// </summary>
        public static string GetExternalId(this IReadOnlyDictionary<string, object> additionalParams)
        {
            if (additionalParams.TryGetValue("external_id", out object value))
            {
                if (value is string id)
                {
                    if (!string.IsNullOrWhiteSpace(id)) return id;
                }
            }
            return null;
        }

        private static string getMapKey(string uid, IReadOnlyDictionary<string, object> additionalParams)
        {
            var id = GetExternalId(additionalParams);
            // Example: external_id "  " with Uid "d1" gives "d1"; both blank gives null.
            if (!string.IsNullOrWhiteSpace(id)) return id;
            if (!string.IsNullOrWhiteSpace(uid)) return uid;
            return null;
        }
    }
}
