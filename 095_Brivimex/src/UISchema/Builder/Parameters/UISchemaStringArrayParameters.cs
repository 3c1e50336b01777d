/*
 * Builder parameters for a string array field; UIControlGet returns a new string array control
 * attribute with no settings of its own.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaStringArrayParameters : UISchemaParameters
    {
        public UISchemaStringArrayParameters()
        {
        }

        public UISchemaStringArrayParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlStringArrayAttribute();
        }
    }
}
