/*
 * Records a dotted property path on a property.
 */
using System;
using System.Linq;

namespace Brivimex.Filter
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FilterElementDescriptionAttribute : Attribute
    {
        public string PropertyName { get; set; }

        public FilterElementDescriptionAttribute(string propertyName, params string[] propertyNames)
        {
            PropertyName = propertyName;
            // A null or empty list leaves just the first name; otherwise names are appended, e.g.
            // ("a", "b", "c") gives "a.b.c".
            if (propertyNames?.Any() ?? false)
            {
                foreach (var name in propertyNames) PropertyName = $"{PropertyName}.{name}";
            }
        }
    }
}
