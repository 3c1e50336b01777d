/*
 * Holds the driver's settings: beep and blink flags, nested code scanner and mifare groups shown
 * as well blocks in the UI, and a Default factory that fills every field.
 */
using Newtonsoft.Json;

using Brivimex.API;
using Brivimex.Protocol.Dtr.PRP18;
using Brivimex.Driver.Dtr.PRP18.Resources;

using Brivimex.Mifare;

using Brivimex.UISchema;
using Brivimex.UISchema.Attributes;

namespace Brivimex.Driver.Dtr.PRP18
{
    public class DtrConfiguration
    {
        [UIControlBoolean]
        [TitleLocalized(typeof(DtrConfigurationTitle))]
        [JsonProperty(PropertyName = "beep_on_read")]
        [JsonRequired]
        public bool BeepOnRead { get; set; }

        [UIControlBoolean]
        [TitleLocalized(typeof(DtrConfigurationTitle))]
        [JsonProperty(PropertyName = "blink_on_read")]
        [JsonRequired]
        public bool BlinkOnRead { get; set; }

        /// <summary>
        /// Not JsonRequired, so JSON without code_scanner or mifare deserializes with that property
        /// left null, since the empty constructor sets nothing.
        /// </summary>
        [UIGroup(BlockType = UIBlockType.Well)]
        [TitleLocalized(typeof(DtrConfigurationTitle))]
        [JsonProperty(PropertyName = "code_scanner")]
        public CardsReadSettings CodeScanner { get; set; }

        [UIGroup(BlockType = UIBlockType.Well)]
        [TitleLocalized(typeof(DtrConfigurationTitle))]
        [JsonProperty(PropertyName = "mifare")]
        public MifareSettings Mifare { get; set; }

        /// <summary>
        /// Builds a new object and calls both Generate methods again on every read; CodeScanner
        /// gets all four flags false, while the classic key comes from a protocol constant. Keep
        /// the returned instance when one stable set of keys is needed.
        /// </summary>
        public static DtrConfiguration Default => new DtrConfiguration
        {
            BeepOnRead = true,
            BlinkOnRead = true,
            CodeScanner = new CardsReadSettings { },
            Mifare = new MifareSettings
            {
                MifareRead = new MifareReadSettings
                {
                    ReadMifareClassicMode = MifareClassicModeType.MFCPrefferedSectorA,
                    ReadMifarePlusMode = MifarePlusModeType.MFPPrefferedLevel_3_SL3,
                    MifarePlusKeyA = AESKey.Generate(),
                    MifareClassicKeyA = Brivimex.Protocol.Dtr.PRP18.Constants.MifareClassicDefaultKey
                },
                Security = MifareSecuritySettings.Generate()
            }
        };

        public DtrConfiguration()
        {
        }
    }
}
