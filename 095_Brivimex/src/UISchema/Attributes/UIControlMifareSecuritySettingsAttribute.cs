/*
 * Marks a property for a MIFARE security settings editor and types it as a JSON object, so the
 * base class does not derive array or string.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlMifareSecuritySettingsAttribute : UIControlAttribute
{
    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "object";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.MifareSecuritySettings;
    }
}
