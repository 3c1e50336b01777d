/*
 * Builder parameters for a date-time range field; UIControlGet returns a range attribute whose
 * interval type is fixed to Variable.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaRangeDateTimeParameters : UISchemaParameters
    {
        public UISchemaRangeDateTimeParameters()
        {
        }

        public UISchemaRangeDateTimeParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlRangeDateTimeAttribute { IntervalType = UIIntervalType.Variable };
        }
    }
}
