/*
 * Base for attributes that describe how a property or field is shown as a UI control in a
 * generated schema item. FillSchema first lets the subclass set the input type and any extra
 * settings. It then fills in the JSON type and the "multiple" flag, copies Group, and adds
 * "readonly" when that is set. A Type already chosen by the subclass is kept; otherwise it comes
 * from the property type.
 */
using System;
using System.Globalization;
using System.Json.Serialization;
using System.Reflection;
using System.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public abstract class UIControlAttribute : Attribute
{
    [JsonProperty(PropertyName = "group")]
    public string Group { get; set; }

    [JsonProperty(PropertyName = "readonly")]
    public bool? IsReadonly { get; set; }

    [JsonProperty(PropertyName = "multiple")]
    public bool? IsMultiple { get; set; }

    /// <summary>
    /// FillSchemaDetails runs first because it may create BrivimexMetadata and set Type, and the code
    /// below dereferences BrivimexMetadata without a null check.
    /// </summary>
    public void FillSchema(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        FillSchemaDetails(schemaItem, property, culture);

        // With no property to inspect, an explicit IsMultiple chooses between an array of strings
        // and a single string. This block and the next need opposite property values, so
        // "multiple" is added at most once.
        if (IsMultiple is not null && property == null)
        {
            schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();

            if (IsMultiple is true)
            {
                schemaItem.Type = "array";
                schemaItem.Items = new UISchemaItemsType() { Type = "string" };
                schemaItem.BrivimexMetadata.ComponentProperties.Add("multiple", true);
            }
            else
            {
                schemaItem.Type = "string";
                schemaItem.BrivimexMetadata.ComponentProperties.Add("multiple", false);
            }
        }

        // Example: a string or byte[] property with no Type set is excluded by IsArray, so it
        // becomes "string" with "multiple" set to false.
        if (property != null && schemaItem.Type == null)
        {
            var isArray = IsArray(property.PropertyType);
            if (isArray is true)
            {
                schemaItem.Type = "array";
                schemaItem.Items = new UISchemaItemsType() { Type = "string" };
            }
            else
            {
                schemaItem.Type = "string";
            }

            schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
            schemaItem.BrivimexMetadata.ComponentProperties.Add("multiple", isArray);
        }

        schemaItem.BrivimexMetadata.Group = Group;

        if (IsReadonly is not null)
        {
            schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
            schemaItem.BrivimexMetadata.ComponentProperties.Add("readonly", IsReadonly);
        }
    }

    protected abstract void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture);

    private static bool IsArray(Type type) => type != typeof(string) && type != typeof(byte[]) && type.IsEnumerable();
}
