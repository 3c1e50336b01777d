/*
 * Builder parameters for a catalog editor field; UIControlGet passes the Values sequence of
 * strings to a new catalog editor attribute, so Values must be filled before the builder's Add
 * call.
 */
using System.Collections.Generic;
using Brivimex.UISchema.Attributes;

namespace Brivimex.UISchema.Builder.Parameters
{
    public class UISchemaCatalogEditorParameters : UISchemaParameters
    {
        public UISchemaCatalogEditorParameters()
        {
        }

        public UISchemaCatalogEditorParameters(NameLocalizedTitle nameTitle) : base(nameTitle)
        {
        }

        public IEnumerable<string> Values { get; set; }

        public override UIControlAttribute UIControlGet()
        {
            return new UIControlCatalogEditorAttribute {Values = Values};
        }
    }
}
