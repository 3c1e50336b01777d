/*
 * Record pairing an access point's identifier and name with its Timezone and extra parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace dralaria.boilerplate.data.model
{
    public record AccessPoint(string Uid, string Name, Timezone Timezone, IReadOnlyDictionary<string, object> AdditionalParams)
    {
        /// <summary>
        /// Built anew on every read with fresh dictionaries, so two reads never compare equal.
        /// </summary>
        public static AccessPoint AlwaysAccessPoint => new ("", "Always", new Timezone("", -1, "", Array.Empty<TimezoneInterval>(), Array.Empty<TimezoneShiftworkInterval>(), new ConcurrentDictionary<string, object>()), new ConcurrentDictionary<string, object>());
    }
}
