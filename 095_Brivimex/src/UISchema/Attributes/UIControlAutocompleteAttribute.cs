/*
 * Marks a property for a general autocomplete control; only the input type is set, so the JSON
 * type is left to the base class.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlAutocompleteAttribute : UIControlAttribute
{
    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.Autocomplete;
    }
}
