/*
 * Builder parameters for a boolean field; UIControlGet copies the Clearable flag into a new
 * boolean control attribute on every call.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaBooleanParameters : UISchemaParameters
    {
        public UISchemaBooleanParameters()
        {
        }

        public UISchemaBooleanParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }
        
        public bool Clearable { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlBooleanAttribute {Clearable = this.Clearable};
        }
    }
}
