/*
 * Makes a property's schema item a string with the Timespan input type. It adds UnitType, in the
 * form its ToJson call gives, under the unit component property, creating the metadata and
 * collection if absent.
 */
using System;
using System.Globalization;
using System.Json.Serialization;
using System.Reflection;

using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes
{
    public class UIControlTimespanAttribute : UIControlAttribute
    {
        public UIUnitType UnitType { get; set; }
                
        protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
        {
            schemaItem.Type = "string";
            schemaItem.BrivimexMetadata ??= new();
            schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.Timespan;

            schemaItem.BrivimexMetadata.ComponentProperties ??= new();
            schemaItem.BrivimexMetadata.ComponentProperties.Add("unit", UnitType.ToJson());
        }
    }
}
