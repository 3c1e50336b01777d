/*
 * Defines the PRX18 reader's settings as JSON-serializable classes. DtrConfiguration holds beep
 * and blink flags plus two nested groups: per-card-type read switches and Mifare settings.
 * Attributes map each property to a snake_case JSON key, mark it as a boolean control or an object
 * group for the UI schema, and attach localized titles. Default builds a fully populated instance.
 */
using System;
using Newtonsoft.Json;

using Brivimex.Dtr;
using Brivimex.UISchema;
using Brivimex.UISchema.Attributes;
using System.ComponentModel.DataAnnotations;
using Brivimex.Mifare;
using Brivimex.Protocol.Dtr.PRX18;
using Resources = Brivimex.Driver.Dtr.PRX18.Resources;

namespace Brivimex.Driver.Dtr.PRX18
{
    /// <summary>
    /// Every flag carries JsonRequired, so Newtonsoft.Json throws when deserializing an object that
    /// omits any of these keys instead of defaulting it to false. Adding a flag here therefore
    /// makes stored JSON without that key fail to load.
    /// </summary>
    public class CardsReadSettings
    {
        [JsonProperty(PropertyName = "read_em_marine")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadEMMarine { get; set; }

        [JsonProperty(PropertyName = "read_hid")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadHID { get; set; }

        [JsonProperty(PropertyName = "read_check_point")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadCheckPoint { get; set; }

        [JsonProperty(PropertyName = "read_pan")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadPAN { get; set; }

        [JsonProperty(PropertyName = "read_pan_encrypted")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadPANEncrypted { get; set; }

        [JsonProperty(PropertyName = "read_i_code")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadICode { get; set; }

        [JsonProperty(PropertyName = "read_military_cards")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadMilitaryCards { get; set; }

        [JsonProperty(PropertyName = "read_brivimex_smartphone")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.CardsReadSettingsTitle))]
        [JsonRequired]
        public bool ReadBrivimexSmartphone { get; set; }
    }

    public class DtrConfiguration
    {
        [JsonProperty(PropertyName = "beep_on_read")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.DtrConfigurationTitle))]
        [JsonRequired]
        public bool BeepOnRead { get; set; }

        [JsonProperty(PropertyName = "blink_on_read")]
        [UIControlBooleanAttribute()]
        [TitleLocalized(typeof(Resources.DtrConfigurationTitle))]
        [JsonRequired]
        public bool BlinkOnRead { get; set; }

        /// <summary>
        /// CodeScanner and Mifare are not JsonRequired, so a document without them deserializes
        /// with these properties left null.
        /// </summary>
        [JsonProperty(PropertyName = "code_scanner")]
        [UIGroup(BlockType = UIBlockType.Object)]
        [TitleLocalized(typeof(Resources.DtrConfigurationTitle))]
        public CardsReadSettings CodeScanner { get; set; }

        [JsonProperty(PropertyName = "mifare")]
        [UIGroup(BlockType = UIBlockType.Object)]
        [TitleLocalized(typeof(Resources.DtrConfigurationTitle))]
        public MifareSettings Mifare { get; set; }

        /// <summary>
        /// Because Default is a getter, every read builds a new object and calls AESKey.Generate
        /// and MifareSecuritySettings.Generate again. Two reads therefore share no instances, and
        /// changing one leaves the other untouched.
        /// </summary>
        public static DtrConfiguration Default
        {
            // Only ReadEMMarine is set in the card-read group, so the other flags keep bool's
            // default of false. Both Mifare modes start at Auto, and the Mfc key A comes from the
            // protocol's constant rather than being generated.
            get => new DtrConfiguration()
            {
                BeepOnRead = true,
                BlinkOnRead = true,

                CodeScanner = new CardsReadSettings()
                {
                    ReadEMMarine = true
                },
                Mifare = new MifareSettings()
                {
                    MifareRead = new MifareReadSettings()
                    {
                        ReadMifareClassicMode = MifareClassicModeType.Auto,
                        ReadMifarePlusMode = MifarePlusModeType.Auto,
                        MifarePlusKeyA = AESKey.Generate(),
                        MifareClassicKeyA = Brivimex.Protocol.Dtr.PRP18.Constants.MifareClassicDefaultKey,
                    },
                    Security = MifareSecuritySettings.Generate()
                },
            };
        }
    }
}
