/*
 * Marks a property for an access-point autocomplete control and sends the access-point types given
 * to the constructor to the control in JSON form.
 */
using System.Globalization;
using System.Json.Serialization;
using System.Reflection;
using System.Resources;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

public class UIControlAccessPointsAttribute : UIControlAttribute
{
    private readonly Brivimex.AccessPoint.AccessPointType[] _accessPointTypes;

    public UIControlAccessPointsAttribute(params Brivimex.AccessPoint.AccessPointType[] accessPointTypes)
    {
        _accessPointTypes = accessPointTypes;
    }

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.AccessPointsAutocomplete;
        schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();

        // JObject.Add throws when a key already exists, so neither key may be set earlier. A
        // constructor call with no arguments gives an empty array, not null, and "types" is added
        // even when the array is null.
        schemaItem.BrivimexMetadata.ComponentProperties.Add("optionValue", "endpoint");
        schemaItem.BrivimexMetadata.ComponentProperties.Add("types", _accessPointTypes?.ToJson());
    }
}
