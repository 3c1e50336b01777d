/*
 * Provides a list helper that appends the same value a given number of times.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    static class Extensions
    {
        public static void AddRepeated<T>(this List<T> source, int count, T value)
        {
            // A null list throws; a zero count appends nothing, and a negative count makes
            // Enumerable.Repeat throw.
            if (source == null)
                throw new ArgumentNullException();

            source.AddRange(Enumerable.Repeat(value, count));
        }
    }
}
