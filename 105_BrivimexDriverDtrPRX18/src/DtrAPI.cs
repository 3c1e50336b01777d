/*
 * Describes the PRX18 reader driver's API surface as metadata rather than behaviour. An abstract
 * class carries attributes that register an endpoint under the dtr_prx18 name, with a per-device
 * route and localized title and description texts. A nested Commands class lists each supported
 * command as a string constant. Attributes on each constant name the protocol packet types the
 * command takes and returns, and give it a localized title. Model and PID expose the device
 * identity taken from the protocol's model definition, and nothing here runs beyond attribute
 * constructors and static property initializers.
 */
using Brivimex.API;
using Brivimex.Device;
using System.ComponentModel;
using Brivimex.Protocol.Dtr.PRX18;
using Brivimex.Protocol.Dtr.PRP18.PacketData;

using System.ComponentModel.DataAnnotations;
using Resources = Brivimex.Driver.Dtr.PRX18.Resources;
using Brivimex.Dtr;

namespace Brivimex.Driver.Dtr.PRX18
{
    /// <summary>
    /// The endpoint is keyed by the Name constant. An attribute argument must be a compile-time
    /// constant, which is why Name is declared const rather than as a static property.
    /// </summary>
    [ApiEndpoint(DtrAPI.Name, "/device/{name}")]
    [DtrAPI.Title]
    [DtrAPI.Description]
    public abstract class DtrAPI : DtrBaseAPI
    {
        /// <summary>
        /// These nested attribute types let the class be tagged as [DtrAPI.Title] and
        /// [DtrAPI.Description]. Each one only hands the driver's generated resource class to its
        /// localized base, so the text is looked up in that resource set instead of being a
        /// literal.
        /// </summary>
        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(Driver.Dtr.PRX18.Resources.DtrAPITitle))
            { }
        }
        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(Driver.Dtr.PRX18.Resources.DtrAPIDescription))
            { }
        }

        /// <summary>
        /// Unlike the two attributes above, command titles are looked up in the protocol project's
        /// CommandTypeTitle resources, not in the driver's own resource set.
        /// </summary>
        public class TitleCommandAttribute : System.TitleLocalizedAttribute
        {
            public TitleCommandAttribute() : base(typeof(Protocol.Dtr.PRP18.Resources.CommandTypeTitle))
            { }
        }

        /// <summary>
        /// Changing this string changes the endpoint registration above and any comparison made
        /// against DtrAPI.Name.
        /// </summary>
        public const string Name = "dtr_prx18";

        /// <summary>
        /// The tuple is converted implicitly to DeviceSignature. The first element is a fixed
        /// literal, while the model name follows the protocol definition; both static properties
        /// are initialized once, when the type is first used.
        /// </summary>
        public static DeviceSignature Model { get; } = ("PRS", Protocol.Dtr.PRX18.Model.Name);
        /// <summary>
        /// Copied from the protocol model during type initialization, so it stays in step with the
        /// value the protocol layer declares.
        /// </summary>
        public static ushort PID { get; } = Protocol.Dtr.PRX18.Model.PID;

        /// <summary>
        /// Abstract and holding only constants, this class cannot be instantiated directly. It
        /// extends the base device command list, so the base constants are reachable through it by
        /// inheritance.
        /// </summary>
        [ApiCommands]
        public abstract class Commands : DeviceBaseAPI.Commands
        {
            /// <summary>
            /// Pattern for the entries below: ApiArgument names the packet-data type that describes
            /// the command's arguments, and ApiReturn names its response type. TitleCommand
            /// attaches the localized title.
            /// </summary>
            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.IndicationArguments))]
            [TitleCommand]
            public const string Indication = "indication";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.RegisterReadArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.RegisterReadResponse))]
            [TitleCommand]
            public const string RegisterRead = "register_read";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.RegisterWriteArguments))]
            [TitleCommand]
            public const string RegisterWrite = "register_write";

            /// <summary>
            /// The three RF field commands carry neither ApiArgument nor ApiReturn, so no argument
            /// or response type is declared for them.
            /// </summary>
            [TitleCommand]
            public const string RfFieldOn = "rf_field_on";

            [TitleCommand]
            public const string RfFieldOff = "rf_field_off";

            [TitleCommand]
            public const string RfFieldReset = "rf_field_reset";


            /// <summary>
            /// AesKeyWrite declares only an argument type, and ReaderIDGet below declares only a
            /// return type. Which of the two attributes is present is what separates input-only,
            /// output-only and two-way commands.
            /// </summary>
            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.AesKeyWriteArguments))]
            [TitleCommand]
            public const string AesKeyWrite = "aes_key_write";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ReaderIDGetResponse))]
            [TitleCommand]
            public const string ReaderIDGet = "reader_id_get";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.SePro18SetupArguments))]
            [TitleCommand]
            public const string SePro18Setup = "sepro18_setup";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.SePro18DataGetResponse))]
            [TitleCommand]
            public const string SePro18DataGet = "sepro18_data_get";

            /// <summary>
            /// The Ex variants of the activate commands use their own argument and response types,
            /// so they are separate entries rather than options on ActivateA3 and ActivateA4.
            /// </summary>
            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA3Arguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA3Response))]
            [TitleCommand]
            public const string ActivateA3 = "activate_a3";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA4Arguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA4Response))]
            [TitleCommand]
            public const string ActivateA4 = "activate_a4";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA3ExArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA3ExResponse))]
            [TitleCommand]
            public const string ActivateA3Ex = "activate_a3ex";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA4ExArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ActivateA4ExResponse))]
            [TitleCommand]
            public const string ActivateA4Ex = "activate_a4ex";

            /// <summary>
            /// Like the RF field commands, HaltA declares no argument or return type.
            /// </summary>
            [TitleCommand]
            public const string HaltA = "halta";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.ExchangeA3Arguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ExchangeA3Response))]
            [TitleCommand]
            public const string ExchangeA3 = "exchange_a3";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.ExchangeAPDUArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ExchangeAPDUResponse))]
            [TitleCommand]
            public const string ExchangeAPDU = "exchange_apdu";

            /// <summary>
            /// The Mfc group and the MfpSl3 group each offer two ways to authenticate, by key
            /// number or by key, and each way has its own argument type.
            /// </summary>
            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcAuthenticateKeyNumberArguments))]
            [TitleCommand]
            public const string MfcAuthenticateKeyNumber = "mfc_authenticate_key_number";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcAuthenticateKeyArguments))]
            [TitleCommand]
            public const string MfcAutenticateKey = "mfc_authenticate_key";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcBlockReadArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.MfcBlockReadResponse))]
            [TitleCommand]
            public const string MfcBlockRead = "mfc_block_read";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcBlockWriteArguments))]
            [TitleCommand]
            public const string MfcBlockWrite = "mfc_block_write";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcKeyE2WriteArguments))]
            [TitleCommand]
            public const string MfcKeyE2Write = "mfc_key_e2_write";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcSectorReadArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.MfcSectorReadResponse))]
            [TitleCommand]
            public const string MfcSectorRead = "mfc_sector_read";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfcSectorWriteArguments))]
            [TitleCommand]
            public const string MfcSectorWrite = "mfc_sector_write";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpPersonalizationWriteArguments))]
            [TitleCommand]
            public const string MfpPersonalizationWrite = "mfp_personalization";

            /// <summary>
            /// Declares neither an argument type nor a return type, unlike the personalization
            /// write above it, which takes arguments.
            /// </summary>
            [TitleCommand]
            public const string MfpPersonalizationCommit = "mfp_personalization_commit";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3AuthenticateKeyNumberArguments))]
            [TitleCommand]
            public const string MfpSl3AutenticateKeyNumber = "mfp_sl3_authenticate_key_number";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3AuthenticateKeyArguments))]
            [TitleCommand]
            public const string MfpSl3AutenticateKey = "mfp_sl3_authenticate_key";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3BlockReadArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3BlockReadResponse))]
            [TitleCommand]
            public const string MfpSl3BlockRead = "mfp_sl3_block_read";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3BlockWriteArguments))]
            [TitleCommand]
            public const string MfpSl3BlockWrite = "mfp_sl3_block_write";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3SectorReadArguments))]
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3SectorReadResponse))]
            [TitleCommand]
            public const string MfpSl3SectorRead = "mfp_sl3_sector_read";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3SectorWriteArguments))]
            [TitleCommand]
            public const string MfpSl3SectorWrite = "mfp_sl3_sector_write";

            [ApiArgument(typeof(Protocol.Dtr.PRP18.PacketData.MfpSl3KeyChangeArguments))]
            [TitleCommand]
            public const string MfpSl3KeyChange = "mfp_sl3_key_change";


            /// <summary>
            /// The read commands from here to the end declare only a return type, so no arguments
            /// are described for them. The plain and Hashed variants of the same read return
            /// different response types.
            /// </summary>
            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.BankASNReadResponse))]
            [TitleCommand]
            public const string BankASNRead = "bank_asn_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.BankASNHashedReadResponse))]
            [TitleCommand]
            public const string BankASNHashedRead = "bank_asn_hashed_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.BrivimexSmartphoneReadResponse))]
            [TitleCommand]
            public const string BrivimexSmartphoneRead = "brivimex_smartphone_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.CardBReadResponse))]
            [TitleCommand]
            public const string CardBRead = "card_b_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.CardBHashedReadResponse))]
            [TitleCommand]
            public const string CardBHashedRead = "card_b_hashed_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.ICodeReadResponse))]
            [TitleCommand]
            public const string ICodeRead = "icode_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.PANReadResponse))]
            [TitleCommand]
            public const string PANRead = "pan_read";

            [ApiReturn(typeof(Protocol.Dtr.PRP18.PacketData.PANHashedReadResponse))]
            [TitleCommand]
            public const string PANHashedRead = "pan_hashed_read";

            [TitleAttribute]
            public const string MifarePlusMasterDefaultToSecureBrivimex = "mifare_plus_master_default_to_secure_brivimex";

            [TitleAttribute]
            public const string MifarePlusMasterDefaultToSecureUID = "mifare_plus_master_default_to_secure_uid";

            [TitleAttribute]
            public const string MifarePlusMasterBrivimexToDefault = "mifare_plus_master_brivimex_to_default";
        }
    }
}
