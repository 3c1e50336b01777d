/*
 * Holds four boolean read switches, each rendered as a boolean UI control titled from the
 * CardsReadSettingsTitle resource and serialized under its own snake_case JSON key.
 */
using Brivimex.Driver.Dtr.PRP18.Resources;

using Newtonsoft.Json;

using Brivimex.UISchema.Attributes;

namespace Brivimex.Driver.Dtr.PRP18
{
    public class CardsReadSettings
    {
        /// <summary>
        /// JsonRequired makes deserialization throw when read_pan is missing or null; the other
        /// three flags behave alike, so input JSON must carry all four keys.
        /// </summary>
        [UIControlBoolean]
        [TitleLocalized(typeof(CardsReadSettingsTitle))]
        [JsonProperty(PropertyName = "read_pan")]
        [JsonRequired]
        public bool ReadPAN { get; set; }

        [UIControlBoolean]
        [TitleLocalized(typeof(CardsReadSettingsTitle))]
        [JsonProperty(PropertyName = "read_i_code")]
        [JsonRequired]
        public bool ReadICode { get; set; }

        [UIControlBoolean]
        [TitleLocalized(typeof(CardsReadSettingsTitle))]
        [JsonProperty(PropertyName = "read_military_cards")]
        [JsonRequired]
        public bool ReadMilitaryCards { get; set; }

        [UIControlBoolean]
        [TitleLocalized(typeof(CardsReadSettingsTitle))]
        [JsonProperty(PropertyName = "read_brivimex_smartphone")]
        [JsonRequired]
        public bool ReadBrivimexSmartphone { get; set; }
    }
}
