/*
 * Holds the settings shared by every builder field: name, title, optional read-only, required and
 * multiple flags, and an optional default. The abstract UIControlGet supplies the matching control
 * attribute.
 */
using Brivimex.UISchema.Attributes;
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Brivimex.UISchema.Builder.Parameters
{
    public abstract class UISchemaParameters
    {
        protected UISchemaParameters()
        {

        }

        protected UISchemaParameters(NameLocalizedTitle nameTitle)
        {
            Name = nameTitle.Name;
            Title = (string)nameTitle.Title;
        }

        public string Name { get; set; }
        
        public string Title { get; set; }
        
        /// <summary>
        /// Null flags mean "not set": the builder then leaves the attribute's own value alone, and
        /// a null IsRequired gives a clearable field.
        /// </summary>
        public bool? IsReadOnly { get; set; }
        
        public bool? IsRequired { get; set; }
        
        public bool? IsMultiple { get; set; }
        
        public OptionalValue<object> DefaultValue { get; set; }
        
        public abstract UIControlAttribute UIControlGet();
    }
}
