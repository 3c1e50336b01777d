/*
 * Builder parameters for a catalog field; UIControlGet hands the list of name and description
 * pairs to a new catalog attribute as its Parameters.
 */
using System.Collections.Generic;
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaCatalogParameters : UISchemaParameters
    {
        public UISchemaCatalogParameters()
        {
        }

        public UISchemaCatalogParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public List<(string name , string description)> Values { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlCatalogAttribute{ Parameters = Values };
        }
    }
}
