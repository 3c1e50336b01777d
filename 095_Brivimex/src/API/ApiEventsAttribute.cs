/*
 * Class-level marker that passes ApiMetadataType.Event to ApiItemsAttribute, which classifies the
 * class as holding event items.
 */
using System;
using Brivimex.API.Metadata;

namespace Brivimex.API
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited  = false)]
    public sealed class ApiEventsAttribute : ApiItemsAttribute
    {
        public ApiEventsAttribute() : base(ApiMetadataType.Event) { }
    }
}
