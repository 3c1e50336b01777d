/*
 * Builder parameters for a date-time field; UIControlGet copies IsLocalDateTime into the
 * IsLocalDatetime setting of a new date-time control attribute.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaDateTimeParameters : UISchemaParameters
    {
        public UISchemaDateTimeParameters()
        {
        }

        public UISchemaDateTimeParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public bool IsLocalDateTime { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlDateTimeAttribute {IsLocalDatetime = IsLocalDateTime };
        }
    }
}
