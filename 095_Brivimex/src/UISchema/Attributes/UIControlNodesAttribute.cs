/*
 * Marks a property for a nodes autocomplete control, creating the metadata object if missing and
 * letting the base class pick the type.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlNodesAttribute : UIControlAttribute
{
    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.NodesAutocomplete;
    }
}
