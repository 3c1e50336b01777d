/*
 * Builder parameters for a single-line text field; UIControlGet sets MaxLength and IsMultiple
 * false, though a set IsMultiple on the base parameters overrides it in the builder.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaTextLineParameters : UISchemaParameters
    {
        public UISchemaTextLineParameters()
        {
        }

        public UISchemaTextLineParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public uint? MaxLength { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlStringAttribute { Parameters = new UISchemaStringFieldParameters { MaxLength = this.MaxLength }, IsMultiple = false };
        }
    }
}
