/*
 * Marks a property as a time-range input and sets the schema type to string, so the base class
 * does not derive it from the property type.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlRangeTimeAttribute : UIControlAttribute
{
    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "string";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.RangeTime;
    }
}
