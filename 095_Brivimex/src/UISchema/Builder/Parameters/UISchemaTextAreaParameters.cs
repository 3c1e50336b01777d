/*
 * Builder parameters for a multi-line text field; UIControlGet sets MaxLength and IsMultiple true,
 * though a set IsMultiple on the base parameters overrides it in the builder.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaTextAreaParameters : UISchemaParameters
    {
        public UISchemaTextAreaParameters()
        {
        }

        public UISchemaTextAreaParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public uint? MaxLength { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlStringAttribute { Parameters = new UISchemaStringFieldParameters { MaxLength = MaxLength}, IsMultiple = true };
        }
    }
}
