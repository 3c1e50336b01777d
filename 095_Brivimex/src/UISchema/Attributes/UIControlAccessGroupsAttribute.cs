/*
 * Sets a property's schema item to the access-groups autocomplete input type, creating the item's
 * metadata object first only if it is still null.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlAccessGroupsAttribute : UIControlAttribute
    {
        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.AccessGroupsAutocomplete;
        }
    }
}
