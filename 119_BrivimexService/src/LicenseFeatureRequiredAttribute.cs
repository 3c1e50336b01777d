using System;

using Brivimex.License;

namespace Brivimex.Service
{
    /// <summary>
    /// Marks a method as requiring a licensed feature.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class LicenseFeatureRequiredAttribute : Attribute
    {
        /// <summary>
        /// The attribute allows multiple uses, so a method may require several features, one per
        /// attribute.
        /// </summary>
        public LicenseFeatureRequiredAttribute(LicenseFeatureType feature)
        {
            Feature = feature;
        }

        public LicenseFeatureType Feature { get; }
    }
}
