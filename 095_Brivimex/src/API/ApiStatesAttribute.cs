/*
 * Class-level marker that passes ApiMetadataType.State to ApiItemsAttribute, which classifies the
 * class as holding state items.
 */
using System;
using Brivimex.API.Metadata;

namespace Brivimex.API
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited  = false)]
    public sealed class ApiStatesAttribute : ApiItemsAttribute
    {
        public ApiStatesAttribute() : base(ApiMetadataType.State) { }
    }
}
