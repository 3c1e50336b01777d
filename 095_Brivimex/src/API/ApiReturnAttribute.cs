/*
 * Declares the return or payload type of an API item; ApiMetadataItem.Create copies it into
 * ReturnType and leaves null when absent.
 */
using System;

namespace Brivimex.API
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2243:Attribute string literals should parse correctly", Justification = "<Pending>")]
    public sealed class ApiReturnAttribute : Attribute
    {
        public ApiReturnAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }
}
