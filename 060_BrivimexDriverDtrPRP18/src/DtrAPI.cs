/*
 * Declares the PRP18 device's API surface as metadata rather than behavior: an abstract endpoint
 * type with its route name, device signature and product ID, plus a nested Commands class whose
 * string constants name each command. Attributes on each constant declare argument and response
 * types and a localized title, so whatever reads them can expose and describe commands without
 * logic here. Concrete subclasses supply the implementation.
 */
using Brivimex.API;
using Brivimex.Driver.Dtr.PRP18.Resources;
using Brivimex.Protocol.Dtr.PRP18;
using Brivimex.Protocol.Dtr.PRP18.Resources;

using Brivimex.Protocol.Dtr.PRP18.PacketData;

namespace Brivimex.Driver.Dtr.PRP18
{
    /// <summary>
    /// Registers the endpoint under Name with the route template /device/{name}; Title and
    /// Description here are the nested attribute classes below, so their text comes from the
    /// DtrAPITitle and DtrAPIDescription resources.
    /// </summary>
    [ApiEndpoint(Name, "/device/{name}")]
    [DtrAPI.Title]
    [DtrAPI.Description]
    public abstract class DtrAPI : Brivimex.Dtr.DtrBaseAPI
    {
        /// <summary>
        /// Must stay const to appear in the ApiEndpoint attribute argument above; changing it
        /// changes the registered endpoint name.
        /// </summary>
        public const string Name = "dtr_prp18";

        /// <summary>
        /// Pairs the fixed "PRS" tag with the protocol library's model name; the initializer runs
        /// once when the type is first used, and the getter returns that value thereafter.
        /// </summary>
        public static DeviceSignature Model { get; } = ("PRS", Brivimex.Protocol.Dtr.PRP18.Model.Name);
        /// <summary>
        /// Taken from the protocol model rather than repeated here, so driver and protocol share
        /// one definition.
        /// </summary>
        public static ushort PID { get; } = Brivimex.Protocol.Dtr.PRP18.Model.PID;

        /// <summary>
        /// Protected on an abstract class, so only a subclass can create an instance.
        /// </summary>
        protected DtrAPI()
        {
        }

        /// <summary>
        /// Binds TitleLocalizedAttribute to the DtrAPITitle resource so uses need no type argument;
        /// DescriptionAttribute below does the same with DtrAPIDescription.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(DtrAPITitle)) { }
        }

        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(DtrAPIDescription)) { }
        }

        /// <summary>
        /// Each [TitleCommand] on a command constant looks up its text in the CommandTypeTitle
        /// resource.
        /// </summary>
        public class TitleCommandAttribute : TitleLocalizedAttribute
        {
            public TitleCommandAttribute() : base(typeof(CommandTypeTitle)) { }
        }

        /// <summary>
        /// Each public const string is a command name, and the string value rather than the field
        /// name is what is exposed, for example MfpPersonalizationWrite has the value
        /// "mfp_personalization". Being const lets these names appear in attribute arguments and
        /// switch labels.
        /// </summary>
        [ApiCommands]
        public abstract class Commands : Device.DeviceBaseAPI.Commands
        {
            /// <summary>
            /// ApiArgument names the type carrying the command's input; its second argument is
            /// false on every command in this class.
            /// </summary>
            [ApiArgument(typeof(IndicationArguments), false)]
            [TitleCommand]
            public const string Indication = "indication";

            /// <summary>
            /// With both ApiArgument and ApiReturn a command takes input and yields a typed
            /// response; RegisterWrite below declares only an argument, so no response type is
            /// advertised for it.
            /// </summary>
            [ApiArgument(typeof(RegisterReadArguments), false)]
            [ApiReturn(typeof(RegisterReadResponse))]
            [TitleCommand]
            public const string RegisterRead = "register_read";
            [ApiArgument(typeof(RegisterWriteArguments), false)]
            [TitleCommand]
            public const string RegisterWrite = "register_write";

            /// <summary>
            /// The three RF field commands declare neither argument nor return type, so they are
            /// invoked by name alone.
            /// </summary>
            [TitleCommand]
            public const string RfFieldOn = "rf_field_on";
            [TitleCommand]
            public const string RfFieldOff = "rf_field_off";
            [TitleCommand]
            public const string RfFieldReset = "rf_field_reset";

            [ApiArgument(typeof(AesKeyWriteArguments), false)]
            [TitleCommand]
            public const string AesKeyWrite = "aes_key_write";

            [ApiReturn(typeof(ReaderIDGetResponse))]
            [TitleCommand]
            public const string ReaderIDGet = "reader_id_get";

            [ApiArgument(typeof(SePro18SetupArguments), false)]
            [TitleCommand]
            public const string SePro18Setup = "sepro18_setup";

            [ApiReturn(typeof(SePro18DataGetResponse))]
            [TitleCommand]
            public const string SePro18DataGet = "sepro18_data_get";

            /// <summary>
            /// The four Activate commands each declare their own argument and response classes, so
            /// the Ex variants are not interchangeable with A3 and A4 at the type level.
            /// </summary>
            [ApiArgument(typeof(ActivateA3Arguments), false)]
            [ApiReturn(typeof(ActivateA3Response))]
            [TitleCommand]
            public const string ActivateA3 = "activate_a3";

            [ApiArgument(typeof(ActivateA4Arguments), false)]
            [ApiReturn(typeof(ActivateA4Response))]
            [TitleCommand]
            public const string ActivateA4 = "activate_a4";

            [ApiArgument(typeof(ActivateA3ExArguments), false)]
            [ApiReturn(typeof(ActivateA3ExResponse))]
            [TitleCommand]
            public const string ActivateA3Ex = "activate_a3ex";

            [ApiArgument(typeof(ActivateA4ExArguments), false)]
            [ApiReturn(typeof(ActivateA4ExResponse))]
            [TitleCommand]
            public const string ActivateA4Ex = "activate_a4ex";

            [TitleCommand]
            public const string HaltA = "halta";

            [ApiArgument(typeof(ExchangeA3Arguments), false)]
            [ApiReturn(typeof(ExchangeA3Response))]
            [TitleCommand]
            public const string ExchangeA3 = "exchange_a3";

            [ApiArgument(typeof(ExchangeAPDUArguments), false)]
            [ApiReturn(typeof(ExchangeAPDUResponse))]
            [TitleCommand]
            public const string ExchangeAPDU = "exchange_apdu";

            /// <summary>
            /// The key-number and key forms of authentication differ only in argument type; neither
            /// declares a response.
            /// </summary>
            [ApiArgument(typeof(MfcAuthenticateKeyNumberArguments), false)]
            [TitleCommand]
            public const string MfcAuthenticateKeyNumber = "mfc_authenticate_key_number";

            [ApiArgument(typeof(MfcAuthenticateKeyArguments), false)]
            [TitleCommand]
            public const string MfcAutenticateKey = "mfc_authenticate_key";

            [ApiArgument(typeof(MfcBlockReadArguments), false)]
            [ApiReturn(typeof(MfcBlockReadResponse))]
            [TitleCommand]
            public const string MfcBlockRead = "mfc_block_read";

            [ApiArgument(typeof(MfcBlockWriteArguments), false)]
            [TitleCommand]
            public const string MfcBlockWrite = "mfc_block_write";

            [ApiArgument(typeof(MfcKeyE2WriteArguments), false)]
            [TitleCommand]
            public const string MfcKeyE2Write = "mfc_key_e2_write";

            [ApiArgument(typeof(MfcSectorReadArguments), false)]
            [ApiReturn(typeof(MfcSectorReadResponse))]
            [TitleCommand]
            public const string MfcSectorRead = "mfc_sector_read";

            [ApiArgument(typeof(MfcSectorWriteArguments), false)]
            [TitleCommand]
            public const string MfcSectorWrite = "mfc_sector_write";

            [ApiArgument(typeof(MfpPersonalizationWriteArguments), false)]
            [TitleCommand]
            public const string MfpPersonalizationWrite = "mfp_personalization";

            [TitleCommand]
            public const string MfpPersonalizationCommit = "mfp_personalization_commit";

            [ApiArgument(typeof(MfpSl3AuthenticateKeyNumberArguments), false)]
            [TitleCommand]
            public const string MfpSl3AutenticateKeyNumber = "mfp_sl3_authenticate_key_number";

            [ApiArgument(typeof(MfpSl3AuthenticateKeyArguments), false)]
            [TitleCommand]
            public const string MfpSl3AutenticateKey = "mfp_sl3_authenticate_key";

            [ApiArgument(typeof(MfpSl3BlockReadArguments), false)]
            [ApiReturn(typeof(MfpSl3BlockReadResponse))]
            [TitleCommand]
            public const string MfpSl3BlockRead = "mfp_sl3_block_read";

            [ApiArgument(typeof(MfpSl3BlockWriteArguments), false)]
            [TitleCommand]
            public const string MfpSl3BlockWrite = "mfp_sl3_block_write";

            [ApiArgument(typeof(MfpSl3SectorReadArguments), false)]
            [ApiReturn(typeof(MfpSl3SectorReadResponse))]
            [TitleCommand]
            public const string MfpSl3SectorRead = "mfp_sl3_sector_read";

            [ApiArgument(typeof(MfpSl3SectorWriteArguments), false)]
            [TitleCommand]
            public const string MfpSl3SectorWrite = "mfp_sl3_sector_write";

            [ApiArgument(typeof(MfpSl3KeyChangeArguments), false)]
            [TitleCommand]
            public const string MfpSl3KeyChange = "mfp_sl3_key_change";

            /// <summary>
            /// Each plain read (BankASN, CardB, PAN) has a hashed twin, and all six declare only a
            /// return type, each with its own response class.
            /// </summary>
            [ApiReturn(typeof(BankASNReadResponse))]
            [TitleCommand]
            public const string BankASNRead = "bank_asn_read";

            [ApiReturn(typeof(BankASNHashedReadResponse))]
            [TitleCommand]
            public const string BankASNHashedRead = "bank_asn_hashed_read";

            [ApiReturn(typeof(BrivimexSmartphoneReadResponse))]
            [TitleCommand]
            public const string BrivimexSmartphoneRead = "brivimex_smartphone_read";

            [ApiReturn(typeof(CardBReadResponse))]
            [TitleCommand]
            public const string CardBRead = "card_b_read";
            [ApiReturn(typeof(CardBHashedReadResponse))]
            [TitleCommand]
            public const string CardBHashedRead = "card_b_hashed_read";

            [ApiReturn(typeof(ICodeReadResponse))]
            [TitleCommand]
            public const string ICodeRead = "icode_read";

            [ApiReturn(typeof(PANReadResponse))]
            [TitleCommand]
            public const string PANRead = "pan_read";
            [ApiReturn(typeof(PANHashedReadResponse))]
            [TitleCommand]
            public const string PANHashedRead = "pan_hashed_read";

            /// <summary>
            /// The last three constants use [Title] instead of [TitleCommand] and declare neither
            /// argument nor return type.
            /// </summary>
            [Title]
            public const string MifarePlusMasterDefaultToSecureBrivimex = "mifare_plus_master_default_to_secure_brivimex";
            [Title]
            public const string MifarePlusMasterDefaultToSecureUID = "mifare_plus_master_default_to_secure_uid";
            [Title]
            public const string MifarePlusMasterBrivimexToDefault = "mifare_plus_master_brivimex_to_default";
        }
    }
}
