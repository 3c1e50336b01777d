/*
 * Builder parameters for a number field with optional Min, Max and Precision. UIControlGet gives
 * the number attribute a new parameters object that copies only these three values, so its name,
 * title, flags and default stay unset.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaNumberParameters : UISchemaParameters
    {
        public UISchemaNumberParameters()
        {
        }

        public UISchemaNumberParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public double? Min { get; set; }
        public double? Max { get; set; }
        public uint? Precision { get; set; }


        public override UIControlAttribute UIControlGet()
        {
            return new UIControlNumberAttribute(new UISchemaNumberParameters {
                Min = this.Min,
                Max = this.Max,
                Precision = this.Precision
            });
        }
    }
}
