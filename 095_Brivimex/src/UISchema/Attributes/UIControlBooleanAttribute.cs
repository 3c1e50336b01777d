/*
 * Marks a property as a boolean control. True and false labels for the culture can be read from a
 * resource provider type passed to the constructor.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlBooleanAttribute : UIControlAttribute
{
    public UIControlBooleanAttribute(Type trueFalseLabelResourceProviderType = null)
    {
        this.ProviderType = trueFalseLabelResourceProviderType;
    }

    public bool Clearable { get; set; }

    public Type ProviderType { get; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "boolean";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.Boolean;
        // Assigning a new object instead of using ??= discards any component properties set
        // earlier. The base class adds "readonly" afterwards, so that key is kept.
        schemaItem.BrivimexMetadata.ComponentProperties = new JObject
        {
            ["clearable"] = Clearable
        };

        if (this.ProviderType != null)
        {
            // Labels are read under the keys "true" and "false", and only when a provider type was
            // passed to the constructor.
            schemaItem.BrivimexMetadata.ComponentProperties.Merge(new JObject
            {
                ["trueLabel"] = ResourceLookup.StringGet(this.ProviderType, "true", culture),
                ["falseLabel"] = ResourceLookup.StringGet(this.ProviderType, "false", culture)

            });
        }
    }
}
