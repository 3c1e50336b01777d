/*
 * Marks a property as a catalog control whose options are label and value pairs. The pairs come
 * from Parameters when given; otherwise they are built by reflection from the members of the
 * property's enum type, localized for the given culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlCatalogAttribute : UIControlAttribute
{
    public IEnumerable<(string value, string label)> Parameters { get; set; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.Catalog;

        var options = GetOptions(property, culture);
        schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();
        schemaItem.BrivimexMetadata.ComponentProperties.Add("options", options);
    }

    private JArray GetOptions(PropertyInfo property, CultureInfo culture)
    {
        // With no explicit options and no property to reflect on, the list is empty. Explicit
        // Parameters take precedence over reflection.
        if (Parameters.IsNullOrEmpty() && property.IsNull())
        {
            return new JArray();
        }
        if (Parameters.IsNotNullOrEmpty())
        {
            return new JArray(Parameters.Select(option => new JObject
            {
                ["label"] = option.label,
                ["value"] = option.value
            }));
        }

        // For an array the element type is used. A non-enum type, such as a nullable enum, is read
        // through its first generic argument.
        var type = property.PropertyType.IsArray ? property.PropertyType.GetElementType() : property.PropertyType;

        var fields
            = type.IsEnum
                ? type.GetFields(BindingFlags.Public | BindingFlags.Static)
                : type.GetGenericArguments()[0].GetFields(BindingFlags.Public | BindingFlags.Static);

        return new JArray(fields
            .Where(field => field.GetCustomAttribute<UISchemaIgnoreAttribute>().IsNull())
            .Select(field =>
            {
                // Example: a member Active marked with EnumMember value "active" and no title
                // attributes gives value "active" and label "Active". Members marked
                // UISchemaIgnore are skipped.
                var value = field.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? field.Name;
                var label = field.GetCustomAttribute<TitleLocalizedAttribute>()?.ValueGet(field.Name, culture) ?? field.GetCustomAttribute<TitleAttribute>()?.Title ?? field.Name;
                return new JObject
                {
                    ["label"] = label,
                    ["value"] = value
                };
            })
        );
    }
}
