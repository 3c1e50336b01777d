/*
 * Read-only key/value view built by Push.Parse, which splits a raw string into rows on one
 * character and each row into a key and value on another. Lookups scan the pairs in order and the
 * first matching key wins. The indexer compares keys case-sensitively, while the GetValue methods
 * ignore case and treat blank values as missing. As a ref struct it cannot be boxed, stored in a
 * class field or kept across an await, so GetData copies the pairs into a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Serialization;

namespace dralaria.driver.zkteco.module.services.server.formatters;

public readonly ref struct Push
{
    /// <summary>
    /// A default Push holds empty memory, so every lookup misses.
    /// </summary>
    readonly Memory<(string key, string value)> _data;
    Push(Memory<(string key, string value)> data)
    {
        _data = data;
    }

    /// <summary>
    /// Exact, case-sensitive key match; a missing key yields an empty string.
    /// </summary>
    public string this[string key]
    {
        get
        {
            var span = _data.Span;
            for (int i = 0; i < span.Length; i++)
            {
                var row = span[i];
                if (row.key == key)
                {
                    return row.value;
                }
            }
            return "";
        }
    }


    public IEnumerable<KeyValuePair<string, string>> GetData()
    {
        var pairs = new List<KeyValuePair<string, string>>();
        var span = _data.Span;
        for (int i = 0; i < span.Length; i++)
        {
            var row = span[i];
            pairs.Add(KeyValuePair.Create(row.key, row.value));
        }
        return pairs;
    }

    /// <summary>
    /// Only the first row with a matching key is examined; a blank value returns the default even
    /// if a later row has the same key.
    /// </summary>
    public string GetValue(string key, string defualt = "")
    {
        var span = _data.Span;
        for (int i = 0; i < span.Length; i++)
        {
            var row = span[i];
            if (row.key.Equals(key, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrWhiteSpace(row.value))
                {
                    return row.value;
                }

                return defualt;
            }
        }

        return defualt;
    }

    public int GetIntValue(string key, int @default = 0)
    {
        var span = _data.Span;
        for (int i = 0; i < span.Length; i++)
        {
            var row = span[i];
            if (row.key.Equals(key, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrWhiteSpace(row.value))
                {
                    if (!int.TryParse(row.value, out int val))
                    {
                        return @default;
                    }

                    return val;
                }

                return @default;
            }
        }

        return @default;
    }

    /// <summary>
    /// Throws ArgumentNullException in each of three cases: the key is missing, its value is blank,
    /// or the value is not an integer.
    /// </summary>
    public int GetRequiredIntValue(string key)
    {
        var span = _data.Span;
        for (int i = 0; i < span.Length; i++)
        {
            var row = span[i];
            if (row.key.Equals(key, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrWhiteSpace(row.value))
                {
                    if (!int.TryParse(row.value, out int val))
                    {
                        throw new ArgumentNullException($"Can't parse parameter {key}. A given string:{row.value}");
                    }

                    return val;
                }

                throw new ArgumentNullException($"A parameter {key} was null or empty. A given string:{row.value}");
            }
        }

        throw new ArgumentNullException($"A given key {key} isn't found. A data has {span.Length} length.");
    }


    internal static Push Parse(string raw, char splitChar, char valueSpacer)
    {

        // Every '~' is removed before splitting, and empty rows are dropped. For example,
        // "SN=1,IP=x" split on ',' and '=' gives ("SN","1") and ("IP","x").
        var rows = raw.Replace("~", string.Empty).Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

        if (rows == null)
        {
            return new Push(Memory<(string key, string value)>.Empty);
        }

        var pairs = new (string, string)[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
            var row = rows[i];
            // Empty pieces are dropped, so "a=b=c" gives ("a","b"), "a=" gives ("a",""), and "=b"
            // gives key "b" with an empty value.
            var splitings = row.Split(valueSpacer, StringSplitOptions.RemoveEmptyEntries);


            if (splitings.Length > 1)
            {

                pairs[i] = new(splitings[0], splitings[1]);
            }
            else
            {

                pairs[i] = new(splitings[0], "");
            }
        }

        return new Push(pairs);


    }

}
