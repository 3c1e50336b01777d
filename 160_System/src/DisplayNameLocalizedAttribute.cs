using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices.ComTypes;

namespace System
{
    /// <summary>
    /// Provides a way for associating a caption for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class DisplayNameLocalizedAttribute : LocalizedStringAttribute
    {
        /// <summary>
        /// The caption is supplied from the resource key and provider type handled by the base
        /// class; one caption is allowed per member.
        /// </summary>
        public DisplayNameLocalizedAttribute(string resourceKey, Type providerType) : base(resourceKey, providerType) { }
    }
}
