/*
 * Sets a property's schema item to the territories autocomplete input type. It always adds
 * IncludeOuterWorld, which is true unless set otherwise, under the includeOuterWorld component
 * property, creating the metadata and collection if absent.
 */
using System.Globalization;
using System.Reflection;

using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlTerritoriesAttribute : UIControlAttribute
    {
        public bool IncludeOuterWorld { get; set; } = true;

        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.TerritoriesAutocomplete;

            schemaItem.BrivimexMetadata.ComponentProperties ??= new();
            schemaItem.BrivimexMetadata.ComponentProperties.Add("includeOuterWorld", IncludeOuterWorld);
        }
    }
}
