/*
 * Marks a class as an API endpoint with a name and a signature; ApiMetadata.FromType builds
 * metadata only for types that carry it.
 */
using System;

namespace Brivimex.API
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited  = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2243:Attribute string literals should parse correctly", Justification = "<Pending>")]
    public sealed class ApiEndpointAttribute : Attribute
    {
        public ApiEndpointAttribute(string name, string endpointSignature)
        {
            Name      = name;
            // The signature text is converted by EndpointSignature's explicit conversion when the
            // attribute is constructed, so a malformed string fails then.
            Signature = (EndpointSignature) endpointSignature;
        }

        public string              Name      { get; }
        public EndpointSignature   Signature { get; }
    }
}
