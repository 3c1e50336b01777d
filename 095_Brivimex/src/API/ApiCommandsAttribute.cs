/*
 * Class-level marker that passes ApiMetadataType.Command to ApiItemsAttribute, which classifies
 * the class as holding command items.
 */
using System;
using Brivimex.API.Metadata;

namespace Brivimex.API
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited  = false)]
    public sealed class ApiCommandsAttribute : ApiItemsAttribute
    {
        public ApiCommandsAttribute() : base(ApiMetadataType.Command) { }
    }
}
