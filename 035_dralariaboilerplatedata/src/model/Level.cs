/*
 * Models a level as a record grouping access points under a serial number, with two sentinel
 * levels.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace dralaria.boilerplate.data.model
{
    public record Level(string Uid, int SerialId, string Name, IReadOnlyCollection<AccessPoint> AccessPoints, IReadOnlyDictionary<string, object> AdditionalParams)
    {
        /// <summary>
        /// Sentinels have negative serials (-1 here, -2 below) and no access points, and each read
        /// builds a new instance.
        /// </summary>
        public static Level Everywhere => new ("everywhere", -1 , "everywhere", Array.Empty<AccessPoint>(), new ConcurrentDictionary<string, object>());

        public static Level Nowhere => new("nowhere", -2, "nowhere", Array.Empty<AccessPoint>(), new ConcurrentDictionary<string, object>());
    }
}
