/*
 * Makes a property's schema item a string with the Text input type, creating the metadata first if
 * absent.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlTextAttribute : UIControlAttribute
    {
        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.Type = "string";
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.Text;
        }
    }
}
