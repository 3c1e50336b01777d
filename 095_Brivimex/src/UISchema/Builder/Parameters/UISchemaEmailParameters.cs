/*
 * Builder parameters for an email field; UIControlGet returns a new email control attribute with
 * no settings of its own.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaEmailParameters : UISchemaParameters
    {
        public UISchemaEmailParameters()
        {
        }

        public UISchemaEmailParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlEmailAttribute();
        }
    }
}
