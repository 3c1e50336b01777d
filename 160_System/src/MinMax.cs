/*
 * An inclusive range: Contains is true when the value is at least Min and at most Max under
 * Comparer<T>.Default.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace System
{
    public class MinMax<T>
    {
        [JsonProperty(PropertyName = "min")]
        public T Min { get; set; }
        [JsonProperty(PropertyName = "max")]
        public T Max { get; set; }

        public bool Contains(T value)
        {
            var comparer = Comparer<T>.Default;
            return comparer.Compare(value, Min) >= 0 && comparer.Compare(value, Max) <= 0;
        }
    }
}
