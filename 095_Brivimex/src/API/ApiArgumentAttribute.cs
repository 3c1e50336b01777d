/*
 * Declares the argument type of an API item and whether that argument is optional;
 * ApiMetadataItem.Create copies these into ArgumentType and IsArgumentOptional.
 */
using System;

namespace Brivimex.API
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2243:Attribute string literals should parse correctly", Justification = "<Pending>")]
    public sealed class ApiArgumentAttribute : Attribute
    {
        /// <summary>
        /// isOptional defaults to false, so an item tagged with this attribute needs an argument
        /// unless the flag is passed. An untagged item counts as optional.
        /// </summary>
        public ApiArgumentAttribute(Type type, bool isOptional = false)
        {
            Type       = type;
            IsOptional = isOptional;
        }

        public Type Type { get; }
        public bool IsOptional { get; }
    }
}
