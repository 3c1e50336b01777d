using System.Globalization;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema.Attributes;

/// <summary>
/// Reuses the AES key input but fixes its length to the key size.
/// </summary>
public class UIControlMifareClassicKeyAttribute : UIControlAttribute
{
    /// <summary>
    /// "Standard" length of MIFARE Classic Sector Transport or Key A or Key B (in characters)
    /// </summary>
    private const int CharLength = 12;

    protected override void FillSchemaDetails(UISchemaItem schemaItem, PropertyInfo property, CultureInfo culture)
    {
        schemaItem.Type = "string";

        schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();

        schemaItem.BrivimexMetadata.UIControlInputType = UIControlInputType.AesKey;
        // Replaces, not merges, any component properties set earlier.
        schemaItem.BrivimexMetadata.ComponentProperties = new JObject
        {
            ["length"] = CharLength
        };
    }
}
