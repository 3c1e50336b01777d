/*
 * Builder parameters for a date field; UIControlGet returns a new date control attribute with no
 * settings of its own.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaDateParameters : UISchemaParameters
    {
        public UISchemaDateParameters()
        {
        }

        public UISchemaDateParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlDateAttribute();
        }
    }
}
