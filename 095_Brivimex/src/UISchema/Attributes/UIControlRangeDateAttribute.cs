/*
 * Marks a property as a date-range input typed as a string. The configured interval type is passed
 * to the control in JSON form as "intervalType".
 */
using System.Json.Serialization;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlRangeDateAttribute : UIControlAttribute
{
    public UIIntervalType IntervalType { get; set; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "string";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();
        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.RangeDate;
        schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
        // JObject.Add throws if "intervalType" is already present, so no earlier step may add that
        // key.
        schemaItem.BrivimexMetadata.ComponentProperties.Add("intervalType", IntervalType.ToJson());
    }
}
