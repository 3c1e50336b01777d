/*
 * Builder parameters for a plain text field; UIControlGet sets only MaxLength and leaves the
 * string attribute's IsMultiple at the attribute's own default.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaTextParameters : UISchemaParameters
    {
        public UISchemaTextParameters()
        {
        }

        public UISchemaTextParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public uint? MaxLength { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlStringAttribute { Parameters = new UISchemaStringFieldParameters { MaxLength = MaxLength } };
        }
    }
}
