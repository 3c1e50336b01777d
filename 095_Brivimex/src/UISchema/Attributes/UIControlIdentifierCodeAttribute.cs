/*
 * Marks a property as an identifier code input and sets the schema type to string before the base
 * class runs, so it is not derived from the property type.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlIdentifierCodeAttribute : UIControlAttribute
{
    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "string";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.IdentifierCode;
    }
}
