/*
 * Sets a property's schema item to the subject-types autocomplete input type, creating the
 * metadata first if absent; nothing else changes.
 */
using System.Globalization;
using System.Reflection;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlSubjectTypesAttribute : UIControlAttribute
    {
        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.SubjectTypesAutocomplete;
        }
    }
}
