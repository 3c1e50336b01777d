/*
 * Builder parameters for autocomplete fields whose control attribute is picked by the type
 * argument; each UIControlGet call returns a new default-constructed TA.
 */
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaAutocompleteParameters<TA> : UISchemaParameters where TA : UIControlAttribute, new()
    {
        public UISchemaAutocompleteParameters()
        {
        }

        public UISchemaAutocompleteParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public override UIControlAttribute UIControlGet()
        {
            return new TA();
        }
    }
}
