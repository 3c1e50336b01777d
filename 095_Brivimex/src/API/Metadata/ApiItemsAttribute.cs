/*
 * Base for the class-level markers; it records which kind of item, command, event or state, the
 * marked class holds.
 */
using System;

namespace Brivimex.API.Metadata
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited  = false)]
    public class ApiItemsAttribute : Attribute
    {
        public ApiItemsAttribute(ApiMetadataType metadataType)
        {
            MetadataType = metadataType;
        }

        public ApiMetadataType MetadataType { get; }
    }
}
