using System;
using System.Diagnostics.CodeAnalysis;

namespace System
{
    /// <summary>
    /// Provides a way for associating a category for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CategoryLocalizedAttribute : LocalizedStringAttribute
    {
        /// <summary>
        /// The resource key and provider type go unchanged to LocalizedStringAttribute, which
        /// resolves the category text; AllowMultiple = false permits one category per member.
        /// </summary>
        public CategoryLocalizedAttribute(string resourceKey, Type providerType) : base(resourceKey, providerType) { }
    }
}
