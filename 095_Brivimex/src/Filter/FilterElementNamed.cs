/*
 * A named set of filter values; the parameterless constructor allows building it empty and filling
 * properties later, and the other stores the given set itself without copying it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Filter
{
    public class FilterElementNamed<T>
    {
        public FilterElementNamed() { }

        public FilterElementNamed(string name, HashSet<T> values)
        {
            Name = name;
            Values = values;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "values")]
        public HashSet<T> Values { get; set; }
    }
 }
