/*
 * Marks a property for a logical-devices autocomplete control. The logical device types given to
 * the constructor are sent to the control as a JSON "types" list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Json.Serialization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlLogicalDevicesAttribute : UIControlAttribute
{
    public UIControlLogicalDevicesAttribute(params Brivimex.LogicalDevice.LogicalDeviceType[] types)
    {
        // A call with no arguments yields an empty list. Types is null only when null is passed
        // explicitly, and "types" is still added in that case.
        Types = types?.ToList();
    }

    public IReadOnlyList<Brivimex.LogicalDevice.LogicalDeviceType> Types { get; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.LogicalDevicesAutocomplete;

        schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
        schemaItem.BrivimexMetadata.ComponentProperties.Add("types", Types?.ToJson());
    }
}
