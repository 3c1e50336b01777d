using System;
using System.Diagnostics.CodeAnalysis;

namespace System
{
    /// <summary>
    /// Specifies the description that visual designers can display when referencing the member.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class DescriptionLocalizedAttribute : LocalizedStringAttribute
    {
        /// <summary>
        /// Passes a null resource key; how that key is resolved is left to
        /// LocalizedStringAttribute.
        /// </summary>
        public DescriptionLocalizedAttribute(Type providerType) : base(null, providerType) { }

        /// <summary>
        /// The key is looked up through providerType by the LocalizedStringAttribute base class.
        /// </summary>
        public DescriptionLocalizedAttribute(string resourceKey, Type providerType) : base(resourceKey, providerType) { }

        public DescriptionLocalizedAttribute(Type providerType, string resourceKey) : base(resourceKey, providerType) { }
    }
}
