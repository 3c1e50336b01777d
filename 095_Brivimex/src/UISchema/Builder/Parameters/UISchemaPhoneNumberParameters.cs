/*
 * Builder parameters for a phone number field; UIControlGet returns a new phone number control
 * attribute with no settings of its own.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaPhoneNumberParameters : UISchemaParameters
    {
        public UISchemaPhoneNumberParameters()
        {
        }

        public UISchemaPhoneNumberParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlPhoneNumberAttribute();
        }
    }
}
