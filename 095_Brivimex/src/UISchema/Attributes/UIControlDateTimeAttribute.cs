/*
 * Marks a property as a date-time input typed as a string. IsLocalDatetime is passed to the
 * control as "localDateTime" and is false unless set on the attribute.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlDateTimeAttribute : UIControlAttribute
{
    public bool IsLocalDatetime { get; set; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "string";
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.DateTime;
        schemaItem.BrivimexMetadata.ComponentProperties ??= new Newtonsoft.Json.Linq.JObject();
        schemaItem.BrivimexMetadata.ComponentProperties.Add("localDateTime", IsLocalDatetime);
    }
}
