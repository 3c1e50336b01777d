/*
 * Makes a property's schema item a string with the String input type, creating the metadata if
 * absent. When Parameters is set, its MaxLength is added under the maxLength component property.
 */
using System;
using System.Globalization;
using System.Reflection;

using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlStringAttribute : UIControlAttribute
    {
        public UISchemaStringFieldParameters Parameters { get; set; }
                
        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.Type = "string";
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.String;

            // Without Parameters, no component property collection is created or filled.
            if (Parameters != null)
            {
                schemaItem.BrivimexMetadata.ComponentProperties ??= new();
                schemaItem.BrivimexMetadata.ComponentProperties.Add("maxLength", Parameters.MaxLength);
            }
        }
    }
}
