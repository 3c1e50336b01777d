/*
 * Marks a property as a date-time range input typed as a string. It passes the interval type as
 * "intervalType" and the Local flag as "localDateTime".
 */
using System.Json.Serialization;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlRangeDateTimeAttribute : UIControlAttribute
{
    public UIIntervalType IntervalType { get; set; }

    public bool Local { get; set; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "string";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();
        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.RangeDateTime;
        schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
        schemaItem.BrivimexMetadata.ComponentProperties.Add("intervalType", IntervalType.ToJson());
        // Local is false unless set on the attribute, so by default the control receives
        // "localDateTime" as false.
        schemaItem.BrivimexMetadata.ComponentProperties.Add("localDateTime", Local);
    }
}
