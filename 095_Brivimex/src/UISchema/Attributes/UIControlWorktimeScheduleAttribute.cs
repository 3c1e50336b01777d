/*
 * Sets a property's schema item to the work-schedule autocomplete input type, creating the
 * metadata first if absent; nothing else changes.
 */
using System.Globalization;
using System.Reflection;

using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlWorktimeScheduleAttribute : UIControlAttribute
    {
        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.WorkScheduleAutocomplete;
        }
    }
}
