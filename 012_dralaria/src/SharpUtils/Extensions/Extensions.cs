/*
 * Adds two extension helpers: ForEach runs an action on every element of a sequence, and NotNull
 * runs an action on a value only when that value is non-null.
 */
using System;
using System.Collections.Generic;

namespace SharpUtils.Extensions
{
    public static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> func)
        {
            if(source==null || func == null)
            {
                throw new ArgumentNullException();
            }
            foreach(T s in source)
            {
                func(s);
            }
        }
        /// <summary>
        /// Returns true exactly when func was called. A null func throws even when source is null.
        /// </summary>
        public static bool NotNull<T>(this T source, Action<T> func)
        {
            if(func==null)
            {
                throw new ArgumentNullException();
            }
            if(source != null)
            {
                func(source);
            }
            return source != null;
        }
    }
}
