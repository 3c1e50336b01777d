/*
 * Bundles one person's ids, name, properties, access data, department, extra parameters and
 * vehicles into a single positional record.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace dralaria.boilerplate.data.model;

public record Person(string Uid,
    int SerialId,
    Bio Bio,
    Properties Properties,
    AccessData AccessData,
    Department Department,
    IReadOnlyDictionary<string, object> AdditionalParams,
    IReadOnlyCollection<Vehicle> Vehicles)
{
    /// <summary>
    /// Fills every member with an empty value; the default Bio leaves its three strings null.
    /// </summary>
    public Person() 
        : this(string.Empty, 0, default, new Properties(), new AccessData(), new Department(), new ConcurrentDictionary<string, object>(), Array.Empty<Vehicle>()) { }
}
