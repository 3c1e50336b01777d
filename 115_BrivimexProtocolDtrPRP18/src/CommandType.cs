using System.Runtime.Serialization;
using Resources = Brivimex.Protocol.Dtr.PRP18.Resources;

namespace Brivimex.Protocol.Dtr.PRP18
{
    /// <summary>
    /// Command types.
    /// </summary>
    public enum CommandType : byte
    {
        /// <summary>
        /// Test.
        /// </summary>
        [EnumMember(Value = CommandTypeName.Test)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        Test = 0x10,
        /// <summary>
        /// Write command indication.
        /// </summary>
        [EnumMember(Value = CommandTypeName.Indication)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        Indication = 0x11,
        /// <summary>
        /// Reader protocol register read.
        /// </summary>
        [EnumMember(Value = CommandTypeName.RegisterRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        RegisterRead = 0x12,
        /// <summary>
        /// Reader protocol register write.
        /// </summary>
        [EnumMember(Value = CommandTypeName.RegisterWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        RegisterWrite = 0x13,
        /// <summary>
        /// Turn reader RF field on.
        /// </summary>
        [EnumMember(Value = CommandTypeName.RfFieldOn)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        RfFieldOn = 0x14,
        /// <summary>
        /// Turn reader RF field off.
        /// </summary>
        [EnumMember(Value = CommandTypeName.RfFieldOff)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        RfFieldOff = 0x15,
        /// <summary>
        /// Turn reader RF field off, then on.
        /// </summary>
        [EnumMember(Value = CommandTypeName.RfFieldReset)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        RfFieldReset = 0x16,
        /// <summary>
        /// Write AES key.
        /// </summary>
        [EnumMember(Value = CommandTypeName.AesKeyWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        AesKeyWrite = 0x17,
        /// <summary>
        /// Get reader ID.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ReaderIDGet)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ReaderIDGet = 0x18,
        /// <summary>
        /// SE setup.
        /// </summary>
        [EnumMember(Value = CommandTypeName.SePro18Setup)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        SePro18Setup = 0x19,
        /// <summary>
        /// SE data get.
        /// </summary>
        [EnumMember(Value = CommandTypeName.SePro18DataGet)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        SePro18DataGet = 0x1A,
        /// <summary>
        /// Type A ISO/IEC 14443-3 (A) card activation.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ActivateA3)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ActivateA3 = 0x20,
        /// <summary>
        /// Type A to A4 card activation.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ActivateA4)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ActivateA4 = 0x21,
        /// <summary>
        /// Type A ISO/IEC 14443-3 (A) card activation with extended info.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ActivateA3Ex)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ActivateA3Ex = 0x22,
        /// <summary>
        /// Type A to A4 card activation with extended info.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ActivateA4Ex)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ActivateA4Ex = 0x23,
        /// <summary>
        /// Type A halt.
        /// </summary>
        [EnumMember(Value = CommandTypeName.HaltA)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        HaltA = 0x24,
        /// <summary>
        /// Type A ISO/IEC 14443-3 (A).
        /// </summary>
        [EnumMember(Value = CommandTypeName.ExchangeA3)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ExchangeA3 = 0x25,
        /// <summary>
        /// APDU exchange.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ExchangeAPDU)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ExchangeAPDU = 0x26,
        /// <summary>
        /// MIFARE classic authenticate with KEYnumber.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcAuthenticateKeyNumber)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcAuthenticateKeyNumber = 0x30,
        /// <summary>
        /// MIFARE classic authenticate with key.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcAutenticateKey)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcAutenticateKey = 0x31,
        /// <summary>
        /// MIFARE classic read block.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcBlockRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcBlockRead = 0x32,
        /// <summary>
        /// MIFARE classic write block.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcBlockWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcBlockWrite = 0x33,
        /// <summary>
        /// MIFARE classic write keys to E2.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcKeyE2Write)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcKeyE2Write = 0x34,
        /// <summary>
        /// MIFARE classic read sector.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcSectorRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcSectorRead = 0x35,
        /// <summary>
        /// MIFARE classic write sector.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfcSectorWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfcSectorWrite = 0x36,
        /// <summary>
        /// MIFARE Plus personalization.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpPersonalizationWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpPersonalizationWrite = 0x40,
        /// <summary>
        /// MIFARE Plus commit personalization.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpPersonalizationCommit)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpPersonalizationCommit = 0x41,
        /// <summary>
        /// MIFARE Plus SL3 authenticate key by number.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3AutenticateKeyNumber)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3AutenticateKeyNumber = 0x42,
        /// <summary>
        /// MIFARE Plus SL3 authenticate key.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3AutenticateKey)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3AutenticateKey = 0x43,
        /// <summary>
        /// MIFARE Plus SL3 read block.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3BlockRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3BlockRead = 0x44,
        /// <summary>
        /// MIFARE Plus SL3 write block.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3BlockWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3BlockWrite = 0x45,
        /// <summary>
        /// MIFARE Plus SL3 read sector.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3SectorRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3SectorRead = 0x46,
        /// <summary>
        /// MIFARE Plus SL3 write sector.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3SectorWrite)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3SectorWrite = 0x47,
        /// <summary>
        /// MIFARE Plus SL3 change AES key.
        /// </summary>
        [EnumMember(Value = CommandTypeName.MfpSl3KeyChange)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        MfpSl3KeyChange = 0x48,
        /// <summary>
        /// Read bank ASN.
        /// </summary>
        [EnumMember(Value = CommandTypeName.BankASNRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        BankASNRead = 0x50,
        /// <summary>
        /// Read bank ASN (hashed).
        /// </summary>
        [EnumMember(Value = CommandTypeName.BankASNHashedRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        BankASNHashedRead = 0x51,
        /// <summary>
        /// Read brivimex smartphone 2.0.
        /// </summary>
        [EnumMember(Value = CommandTypeName.BrivimexSmartphoneRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        BrivimexSmartphoneRead = 0x52,
        /// <summary>
        /// Read MELCOse card.
        /// </summary>
        [EnumMember(Value = CommandTypeName.CardBRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        CardBRead = 0x53,
        /// <summary>
        /// Read MELCOse card (hashed).
        /// </summary>
        [EnumMember(Value = CommandTypeName.CardBHashedRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        CardBHashedRead = 0x54,
        /// <summary>
        /// Read Icode.
        /// </summary>
        [EnumMember(Value = CommandTypeName.ICodeRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        ICodeRead = 0x55,
        /// <summary>
        /// Read PAN.
        /// </summary>
        [EnumMember(Value = CommandTypeName.PANRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        PANRead = 0x56,
        /// <summary>
        /// Read PAN (hashed).
        /// </summary>
        [EnumMember(Value = CommandTypeName.PANHashedRead)]
        [TitleLocalized(typeof(Resources.CommandTypeTitle))]
        PANHashedRead = 0x57
    }

    /// <summary>
    /// Command type names.
    /// </summary>
    public static class CommandTypeName
    {

        /// <summary>
        /// Test.
        /// </summary>
        public const string Test = "test";
        /// <summary>
        /// Write command indication.
        /// </summary>
        public const string Indication = "indication";
        /// <summary>
        /// Reader protocol register read.
        /// </summary>
        public const string RegisterRead = "register_read";
        /// <summary>
        /// Reader protocol register write.
        /// </summary>
        public const string RegisterWrite = "register_write";
        /// <summary>
        /// Turn reader RF field on.
        /// </summary>
        public const string RfFieldOn = "rf_field_on";
        /// <summary>
        /// Turn reader RF field off.
        /// </summary>
        public const string RfFieldOff = "rf_field_off";
        /// <summary>
        /// Turn reader RF field off, then on.
        /// </summary>
        public const string RfFieldReset = "rf_field_reset";
        /// <summary>
        /// Write AES key.
        /// </summary>
        public const string AesKeyWrite = "aes_key_write";
        /// <summary>
        /// Get reader ID.
        /// </summary>
        public const string ReaderIDGet = "reader_id_get";
        /// <summary>
        /// SE setup.
        /// </summary>
        public const string SePro18Setup = "sepro18_setup";
        /// <summary>
        /// SE data get.
        /// </summary>
        public const string SePro18DataGet = "sepro18_data_get";
        /// <summary>
        /// Type A ISO/IEC 14443-3 (A) card activation.
        /// </summary>
        public const string ActivateA3 = "activate_a3";
        /// <summary>
        /// Type A to A4 card activation.
        /// </summary>
        public const string ActivateA4 = "activate_a4";
        /// <summary>
        /// Type A ISO/IEC 14443-3 (A) card activation with extended info.
        /// </summary>
        public const string ActivateA3Ex = "activate_a3ex";
        /// <summary>
        /// Type A to A4 card activation with extended info.
        /// </summary>
        public const string ActivateA4Ex = "activate_a4ex";
        /// <summary>
        /// Type A halt.
        /// </summary>
        public const string HaltA = "halta";
        /// <summary>
        /// Type A ISO/IEC 14443-3 (A).
        /// </summary>
        public const string ExchangeA3 = "exchange_a3";
        /// <summary>
        /// APDU exchange.
        /// </summary>
        public const string ExchangeAPDU = "exchange_apdu";
        /// <summary>
        /// MIFARE classic authenticate with key number.
        /// </summary>
        public const string MfcAuthenticateKeyNumber = "mfc_authenticate_key_number";
        /// <summary>
        /// MIFARE classic authenticate with key.
        /// </summary>
        public const string MfcAutenticateKey = "mfc_authenticate_key";
        /// <summary>
        /// MIFARE classic read block.
        /// </summary>
        public const string MfcBlockRead = "mfc_block_read";
        /// <summary>
        /// MIFARE classic write block.
        /// </summary>
        public const string MfcBlockWrite = "mfc_block_write";
        /// <summary>
        /// MIFARE classic write keys to E2.
        /// </summary>
        public const string MfcKeyE2Write = "mfc_key_e2_write";
        /// <summary>
        /// MIFARE classic read sector.
        /// </summary>
        public const string MfcSectorRead = "mfc_sector_read";
        /// <summary>
        /// MIFARE classic write sector.
        /// </summary>
        public const string MfcSectorWrite = "mfc_sector_write";
        /// <summary>
        /// MIFARE Plus personalization.
        /// </summary>
        public const string MfpPersonalizationWrite = "mfp_personalization";
        /// <summary>
        /// MIFARE Plus commit personalization.
        /// </summary>
        public const string MfpPersonalizationCommit = "mfp_personalization_commit";
        /// <summary>
        /// MIFARE Plus SL3 authenticate key by number.
        /// </summary>
        public const string MfpSl3AutenticateKeyNumber = "mfp_sl3_authenticate_key_number";
        /// <summary>
        /// MIFARE Plus SL3 authenticate key.
        /// </summary>
        public const string MfpSl3AutenticateKey = "mfp_sl3_authenticate_key";
        /// <summary>
        /// MIFARE Plus SL3 read block.
        /// </summary>
        public const string MfpSl3BlockRead = "mfp_sl3_block_read";
        /// <summary>
        /// MIFARE Plus SL3 write block.
        /// </summary>
        public const string MfpSl3BlockWrite = "mfp_sl3_block_write";
        /// <summary>
        /// MIFARE Plus SL3 read sector.
        /// </summary>
        public const string MfpSl3SectorRead = "mfp_sl3_sector_read";
        /// <summary>
        /// MIFARE Plus SL3 write sector.
        /// </summary>
        public const string MfpSl3SectorWrite = "mfp_sl3_sector_write";
        /// <summary>
        /// MIFARE Plus SL3 change AES key.
        /// </summary>
        public const string MfpSl3KeyChange = "mfp_sl3_key_change";
        /// <summary>
        /// Read bank ASN.
        /// </summary>
        public const string BankASNRead = "bank_asn_read";
        /// <summary>
        /// Read bank ASN (hashed).
        /// </summary>
        public const string BankASNHashedRead = "bank_asn_hashed_read";
        /// <summary>
        /// Read brivimex smartphone 2.0.
        /// </summary>
        public const string BrivimexSmartphoneRead = "brivimex_smartphone_read";
        /// <summary>
        /// Read MELCOse card.
        /// </summary>
        public const string CardBRead = "card_b_read";
        /// <summary>
        /// Read MELCOse card (hashed).
        /// </summary>
        public const string CardBHashedRead = "card_b_hashed_read";
        /// <summary>
        /// Read Icode.
        /// </summary>
        public const string ICodeRead = "icode_read";
        /// <summary>
        /// Read PAN.
        /// </summary>
        public const string PANRead = "pan_read";
        /// <summary>
        /// Read PAN (hashed).
        /// </summary>
        public const string PANHashedRead = "pan_hashed_read";

        /// <summary>
        /// Serialized name with no matching CommandType member, so no command enum value serializes
        /// to or parses from it. Unlike MfpPersonalizationWrite, whose text is
        /// "mfp_personalization", this name carries no mfp prefix. Renaming or reusing it changes
        /// the wire text only for code that refers to this constant directly, and since it is a
        /// const, callers in other assemblies keep the old text until they are rebuilt.
        /// </summary>
        public const string PersonalizationWrite = "personalization_write";
    }
}
