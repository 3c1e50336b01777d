/*
 * Marks a property for a catalog editor control. When Values has entries, they are passed in JSON
 * form as the control's "model-value" list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Json.Serialization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes;

public class UIControlCatalogEditorAttribute : UIControlAttribute
{
    public IEnumerable<string> Values { get; set; }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.CatalogEditor;

        // With null or empty Values, no component properties are created here and the
        // "model-value" key is left out.
        if (Values.IsNotNullOrEmpty())
        {
            schemaItem.BrivimexMetadata.ComponentProperties ??= new Newtonsoft.Json.Linq.JObject();
            schemaItem.BrivimexMetadata.ComponentProperties.Add("model-value", Values.ToJson());
        }
    }
}
